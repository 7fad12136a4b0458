/*
 * IProtection implementation that imposes no restrictions: initialization and every feature check
 * succeed, it is never a trial, and it reports no error text, no feature list and
 * DateTime.MinValue as its expiry.
 */
using System;

namespace DraneNia.Protection.Implementations
{
    class Unprotected: IProtection
    {
        public bool Init()
        {
            return true;
        }

        public bool CheckFeature(int feature)
        {
            return true;
        }

        public int[] GetAllFeatures()
        {
            return null;
        }

        public string GetErrorMessage()
        {
            return "";
        }

        public bool IsTrialVersion()
        {
            return false;
        }

        public System.DateTime GetExpireDate()
        {
            return DateTime.MinValue;
        }

    }
}
