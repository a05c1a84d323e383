using System;

namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// gets or sets asset details
    /// </summary>
    public class AssetDetail : AssetBase, System.IDisposable
    {
        /// <summary>
        /// gets or sets IMO number
        /// </summary>
        public int? IMONumber { get; set; }

        /// <summary>
        /// gets or sets MMSI number
        /// </summary>
        public string MMSI_Number { get; set; }

        /// <summary>
        /// gets or sets call sign
        /// </summary>
        public string CallSign { get; set; }

        /// <summary>
        /// gets or sets whether asset does have imo or not
        /// </summary>
        public bool DoesHaveIMONumber { get; set; }

        /// <summary>
        /// gets or sets true is sending notification is allowed
        /// else false
        /// </summary>
        public bool ShouldSendTrackingNotifications { get; set; } = true;

        /// <summary>
        /// gets or sets asset category
        /// </summary>
        public Int16 AssetCategory { get; set; }

        /// <summary>
        /// gets or sets asset type id
        /// </summary>
        public int? AssetTypeID { get; set; }

        /// <summary>
        /// gets or sets assettypename
        /// </summary>
        public string AssetTypeName { get; set; }

        /// <summary>
        /// gets or sets asset details modified by
        /// </summary>
        public string AssetDetailsModifiedBy { get; set; }

        /// <summary>
        /// If no modification time has been loaded, the default is 30 years before the moment the
        /// object was created. This keeps the value away from DateTime.MinValue.
        /// </summary>
        private DateTime _assetLastModilfedOn = DateTime.UtcNow.AddYears(-30);

        /// <summary>
        /// gets or sets asset details modified on
        /// </summary>
        public DateTime AssetDetailsModifiedOn
        {
            get { return _assetLastModilfedOn; }
            set { _assetLastModilfedOn = value; }
        }

        /// <summary>
        /// gets or sets the asset details modified on formatted
        /// </summary>
        public string AssetDetailsModifiedOnFormated { get; set; }

        /// <summary>
        /// gets or sets flag name index
        /// </summary>
        public int? FlagNameIndex { get; set; }

        /// <summary>
        /// gets or sets flag name
        /// </summary>
        public string FlagName { get; set; }

        /// <summary>
        /// gets or sets classification
        /// </summary>
        public string Classification { get; set; }

        /// <summary>
        /// gets or sets drivername
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        /// gets or sets gross tonnage
        /// </summary>
        public int GrossTonnage { get; set; }

        /// <summary>
        /// gets or sets accomodation
        /// </summary>
        public string Accomodation { get; set; }

        /// <summary>
        /// gets or sets homeport
        /// </summary>
        public string HomePort { get; set; }

        /// <summary>
        /// gets or sets yearbuilt
        /// </summary>
        public int YearBuilt { get; set; }

        /// <summary>
        /// gets or sets asset max speed in NM.
        /// </summary>
        public int AssetMaxSpeedInNM { get; set; }

        /// <summary>
        /// gets or sets is server side route configured
        /// </summary>
        public bool IsServerSideRouteConfigured { get; set; }

        /// <summary>
        /// There is nothing to release. This hides AssetBase.Dispose and satisfies IDisposable.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
