/*
 * Holds an asset proximity label with a decimal range and bearing.
 */
using System;

namespace LanteRen.BaseStandard.Entity
{
    public class Proximity
    {
        public string AssetProximity { get; set; }
        public decimal Range { get; set; }
        public decimal Bearing { get; set; }
    }
}
