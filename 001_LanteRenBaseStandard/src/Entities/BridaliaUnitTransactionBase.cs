/*
 * Core fields of a unit transaction: its index, user, optional terminal and asset, item type
 * index, credit type name and decimal unit amount.
 */
using System;

namespace LanteRen.BaseStandard.Entities
{
    public class BridaliaUnitTransactionBase
    {
        public int TransactionIndex { get; set; }
        public Guid UserID { get; set; }
        public int? TerminalIndex { get; set; }
        public int? AssetIndex { get; set; }
        public int UnitsItemTypeIndex { get; set; }
        public string CreditItemType { get; set; }
        public decimal Units { get; set; }
    }
}
