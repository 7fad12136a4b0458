/*
 * Holds the single IProtection instance that the application sets through Init and reads through
 * Protection. Protection throws a localized error until Init supplies a non-null instance.
 */
using System;
using DraneNia.Core;
using DraneNia.Processing;
using static DraneNia.Core.Common;
using DraneNia.Localization;

namespace DraneNia.Protection
{
    public class DrmUtil
    {
        private static IProtection instance;

        public static IProtection Protection
        {
            get
            {
                if (instance == null)
                {
                    String error = LocalizationPelsaviaCore.useString("strLocDrmError");
                    throw new Exception(error);
                }
                return instance;
            }
            // The setter does nothing; only Init changes the instance.
            private set { }
        }

        public static void Init(IProtection protection)
        {
            instance = protection;
        }
    }
}
