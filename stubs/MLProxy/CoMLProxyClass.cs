// Stand-in for the COM proxy MLPROXYLib.CoMLProxyClass, the challenge/response unlock of a
// licensed third-party media component. It hands out a challenge and refuses every response.
using System;
using System.Security.Cryptography;

namespace MLPROXYLib
{
  public class CoMLProxyClass
  {
    public void GetData(out int nTrek, out int nKey)
    {
      byte[] b = new byte[4];
      RandomNumberGenerator.Create().GetBytes(b);
      nTrek = (b[0] << 8 | b[1]) + 30;
      nKey = (b[2] << 8 | b[3]) + 1;
    }

    public void SetData(int nTrek, int nKey, int nTmp, int nRetVal)
    {
      throw new UnauthorizedAccessException("The media component licence is not available.");
    }
  }
}
