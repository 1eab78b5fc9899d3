/*
 * Checks an assembly's public key token against an embedded token: equal length and every byte
 * equal are required, and all bytes are compared without stopping early.
 */
using System;
using System.Reflection;

namespace Jalrono.NET
{
	public class Security
	{
		public static bool VerifyAssembly(Assembly asmFile)
		{
			Byte[] byPublicKeyToken = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

			byte[] byTokenArray = asmFile.GetName().GetPublicKeyToken();
			bool bValid = false;
			
			if(byPublicKeyToken.Length == byTokenArray.Length)
			{
				bValid = true;
				
				for(int iIndex = 0; iIndex < byPublicKeyToken.Length; ++iIndex)
				{
					if(byPublicKeyToken[iIndex] != byTokenArray[iIndex])
					{
						bValid = false;
					}
				}
			}

			return bValid;
		}
	}
}
