/*
 * Holds the support and sales contact addresses as static, mutable strings.
 */
using System;

namespace DraneNia
{
	public class EmailConst
	{
		public static String SUPPORT_EMAIL = "support@vendor.example";
		public static String SALES_EMAIL = "sale@vendor.example";
	}
}
