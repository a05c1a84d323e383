/*
 * Pairs a string with a Guid under the names m_Item1 and m_Item2.
 */
using System;
using System.Security.Claims;
using LanteRen.BaseStandard.Enums;

namespace LanteRen.BaseStandard.Entity
{
    public class CustomerListApiResponseTemplate
    {
        public string m_Item1 { get; set; }
        public Guid m_Item2 { get; set; }
    }
}
