/*
 * Empty class whose only member is a public parameterless constructor.
 */
namespace LanteRen.BaseStandard.Entities
{
    public class MyActionResult
    {
        public MyActionResult()
        {
           
        }
    }
}
