/*
 * Declares a model class that has no members and no behaviour.
 */
namespace GalvoZo.Models;

public class ApiRequestRsponse
{

}
