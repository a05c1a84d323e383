/*
 * Pairs an AIS API key with a list name.
 */
using System;

namespace LanteRen.BaseStandard.Entity.OrbcomAIS
{
    public class AisApiKeyAndListNameDetail
    {
        public Guid ApiKey { get; set; }
        public string ListName { get; set; }
    }
}
