/*
 * Answers feature and trial queries for the protection interface by reading the shared
 * vRevealProtection.State. Init always succeeds, while GetAllFeatures, GetErrorMessage and
 * GetExpireDate throw NotSupportedException.
 */
using System;
using DraneNia.Core;
using DraneNia.Protection;

namespace VReveal
{
	internal class vRevealProtectionImplementation : IProtection
	{
		public const int FEATURE_PANORAMA = 1;
		public const int FEATURE_VRV2 = 2;
		public const int FEATURE_UNPROTECTED = 3;

		public bool Init()
		{
			return true;
		}

		/// <summary>
		/// Each feature id is true for exactly one state: panorama for Full, VRV2 for Enhanced,
		/// unprotected for Unprotected; unknown ids give false.
		/// </summary>
		public bool CheckFeature(int feature)
		{
			switch (feature)
			{
				case FEATURE_PANORAMA:
					if (vRevealProtection.State == vRevealProtection.Type.Full)
						return true;
					return false;
					
				case FEATURE_VRV2:
					if (vRevealProtection.State == vRevealProtection.Type.Enhanced)
						return true;
					return false;
					
				case FEATURE_UNPROTECTED:
					if (vRevealProtection.State == vRevealProtection.Type.Unprotected)
						return true;
					return false;
			}
			return false;
		}

		public int[] GetAllFeatures()
		{
			throw new NotSupportedException();
		}

		public string GetErrorMessage()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Every state counts as trial except Invalid and Full; a state not listed also gives true.
		/// </summary>
		public bool IsTrialVersion()
		{
			switch (vRevealProtection.State)
			{
				case vRevealProtection.Type.Invalid:
					return false;
					
				case vRevealProtection.Type.Trial:
					return true;
					
				case vRevealProtection.Type.Expired: 
					return true;
					
				case vRevealProtection.Type.Unprotected: 
					return true;

				case vRevealProtection.Type.Full: 
					return false;
				
				case vRevealProtection.Type.Enhanced: 
					return true;
			}
			return true;
		}

		public DateTime GetExpireDate()
		{
			throw new NotSupportedException();
		}
	}
}
