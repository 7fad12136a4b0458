using System;
using MLPROXYLib;
using DraneNia.Core;

/// <summary>
/// Exchanges values with the MLPROXYLib COM proxy. It reads two integers, derives a parity bit and
/// a remainder from them, and writes both inputs back with the remainder and a randomly offset
/// value. Any exception is swallowed, so Tool's constructor proceeds either way.
/// </summary>
public class MLProtect
{
    /// <summary>
    /// Returns the parity of the set bits: 0b1011 has three set bits, giving 1.
    /// </summary>
    private static uint SummBits( uint _nValue )
    {
        uint n = 0;
        while (_nValue > 0)
        {
            n += _nValue & 1;
            _nValue >>= 1;
        }

        return n % 2;
    }

    public static void InitializeProtection()
    {
        try
        {
            CoMLProxyClass mlProxy = new CoMLProxyClass();
            int nTrek = 0;
            int nKey = 0;
            mlProxy.GetData(out nTrek, out nKey);

            long l1 = (nTrek * 49777489L) % 33798313;
            long l2 = (nKey * 48539003L) % 44341159;
            uint nParity = SummBits((uint)(l1 + l2));

            // A zero nKey throws DivideByZeroException, which the empty catch absorbs.
            long lTmp = ((long)(nTrek - 29) * (long)(nTrek - 23)) % nKey;
            int nRnd = DraneNia.Core.SecurityTools.CryptoRandomPositiveInt();
            // With lTmp = 10 and nRnd = 7, parity 1 gives 17 and parity 0 gives 3.
            int lRetVal = (int)lTmp + nRnd * (nParity > 0 ? 1 : -1);
            mlProxy.SetData(nTrek, nKey, (int)lTmp, (int)lRetVal);
        }
        catch (Exception)
        {
        }
    }
}
