using System;

namespace LanteRen.BaseStandard.Entity
{
    /// <summary>
    /// A user's custom e-mail signature stored as HTML.
    /// </summary>
    public class CustomeSignatureEntity : IDisposable
    {
        /// <summary>
        /// gets or sets the index
        /// </summary>
        public short Index { get; set; }

        /// <summary>
        /// gets or sets the User GUID
        /// </summary>
        public Guid UserGuid { get; set; }

        /// <summary>
        /// gets or sets the signature html
        /// </summary>
        public string SignatureHtml { get; set; }

        /// <summary>
        /// gets or sets the Create By
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// gets or sets the Created on
        /// </summary>
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// gets or sets the Updated By
        /// </summary>
        public string UpdatedBy { get; set; }

        /// <summary>
        /// gets or sets the updated on
        /// </summary>
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// There is nothing to release.
        /// </summary>
        public void Dispose() { }
    }
}
