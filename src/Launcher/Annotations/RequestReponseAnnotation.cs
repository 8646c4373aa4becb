using System;

namespace Launcher.Annotations
{
    internal static class RequestReponseAnnotation
    {
        /// <summary>
        /// The value divided by the factor, rounded to the nearest whole number.
        /// </summary>
        internal static int DivideRounded(int value, double factor)
        {
            return (int)Math.Round(value / factor);
        }
    }
}
