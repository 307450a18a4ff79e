using System;

namespace NVC.Elements
{
    /// <summary>
    /// An error in the input that the elements report as it stands, without wrapping it.
    /// </summary>
    public class NVCException : Exception
    {
        public NVCException(string message) : base(message)
        {
        }
    }
}
