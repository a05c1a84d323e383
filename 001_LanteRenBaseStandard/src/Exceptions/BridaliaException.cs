/*
 * DMSToDouble throws this exception when a latitude or longitude is out of range. Each constructor
 * passes its arguments straight to Exception.
 */
using System;

namespace LanteRen.BaseStandard.Exceptions
{
    public class BridaliaException : Exception
    {
        public BridaliaException()
            : base()
        {
        }

        public BridaliaException(string message)
            : base(message)
        {
        }


        public BridaliaException(string message, Exception internalException)
            : base(message, internalException)
        {
        }
    }
}
