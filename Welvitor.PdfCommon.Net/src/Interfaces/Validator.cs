/*
 * Guards for values that arrive from native code or callers. Each check logs an
 * ArgumentOutOfRangeException through SafeInformer before throwing it, and returns the input
 * unchanged when it passes.
 */
using System;
using System.Globalization;
using Welvitor.PdfCommon.Net.Api;

namespace Welvitor.PdfCommon.Net.Interfaces
{
    internal static class Validator
    {
        /// <summary>
        /// Relies on Enum.IsDefined, so only declared values pass; a combination of flags that is
        /// not itself declared fails. An integer cast to an enum that has no matching member throws
        /// here.
        /// </summary>
        public static T CheckEnumValue<T>(T enumValue, ModuleIdentification identification)
        {
            if (!Enum.IsDefined(typeof (T), enumValue))
            {
                var argumentOutOfRangeException =
                    new ArgumentOutOfRangeException(
                        string.Format(CultureInfo.InvariantCulture, "{0} is out of range of the enum {1}", enumValue,
                            typeof (T)));
                SafeInformer.LogException(identification, argumentOutOfRangeException);
                throw argumentOutOfRangeException;
            }

            return enumValue;
        }

        /// <summary>
        /// The bound is inclusive. With input 5 and standard 5 the method returns 5. With input 3
        /// and standard 5 it throws "3 must be greater or equal to 5".
        /// </summary>
        public static uint CheckGreaterOrEquals(uint input, uint standard, ModuleIdentification identification)
        {
            if (input < standard)
            {
                var argumentOutOfRangeException =
                    new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture,
                        "{0} must be greater or equal to {1}", input, standard));
                SafeInformer.LogException(identification, argumentOutOfRangeException);
                throw argumentOutOfRangeException;
            }

            return input;
        }
    }
}
