/*
 * Declares a protection check: initialization, numbered feature checks, the feature list, error
 * text, trial status and expiry.
 */
using System;

namespace DraneNia.Protection
{
  public interface IProtection
  {
    bool Init();
    bool CheckFeature(int feature);
    int[] GetAllFeatures();
    string GetErrorMessage();
    Boolean IsTrialVersion();
    DateTime GetExpireDate();
  }
}
