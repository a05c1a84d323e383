/*
 * Holds an asset terminal and its asset detail, both fixed when the object is built, along with an
 * optional time window and a list of position messages. The window bounds are also shown as text.
 * Outside code can only read the two objects, because neither property has a setter.
 */
using System;
using System.Collections.Generic;

namespace LanteRen.BaseStandard.Entity
{
    public class AssetPositionEmailMessage : IDisposable
    {
        /// <summary>
        /// Because this constructor is private, outside code must supply both objects through the
        /// public constructor.
        /// </summary>
        private AssetPositionEmailMessage()
        {
        }

        public AssetPositionEmailMessage(AssetTerminal at, AssetDetail ad)
        {
            _assetTerminal = at;
            _assetDetail = ad;
        }

        private AssetTerminal _assetTerminal;
        public AssetTerminal AssetTerminal
        {
            get { return _assetTerminal; }
        }

        private AssetDetail _assetDetail;
        public AssetDetail AssetDetail
        {
            get { return _assetDetail; }
        }

        public DateTime? FromDateTime { get; set; }
        public DateTime? ToDateTime { get; set; }

        public List<TerminalFromPositonMessage> TerminalFromPositionMessages { get; set; }

        /// <summary>
        /// A missing FromDateTime gives an empty string. ToDateTimeString uses the same rule and
        /// the same "dd-MMM-yyyy HH:mm:ss" format.
        /// </summary>
        public string FromDateTimeString
        {
            get
            {
                if (FromDateTime.HasValue)
                {
                    return FromDateTime.Value.ToString("dd-MMM-yyyy HH:mm:ss");
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string ToDateTimeString
        {
            get
            {
                if (ToDateTime.HasValue)
                {
                    return ToDateTime.Value.ToString("dd-MMM-yyyy HH:mm:ss");
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #region IDisposable Support

        private bool disposedValue;

        /// <summary>
        /// Nothing is released here. The flag only records that disposal ran, so later calls skip
        /// the block.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }


}
