using System;
using Cyrevik.V8x1C.License;
using Xunit;

namespace Cyrevik.V8x1C.Tests
{
	public class SignVerificatorTests
	{
		[Fact]
		public void SignedDataVerifiesOnlyWithItsKeyAndUnaltered()
		{
			string publicKey, privateKey, otherPublic, otherPrivate;
			SignVerificator.GenerateKeys(out publicKey, out privateKey);
			SignVerificator.GenerateKeys(out otherPublic, out otherPrivate);

			string signed = new SignVerificator(privateKey).SignAndCrypt("40000");
			string data;
			Assert.True(new SignVerificator(publicKey).VerifyAndDecrypt(signed, out data));
			Assert.Equal("40000", data);

			Assert.False(new SignVerificator(otherPublic).VerifyAndDecrypt(signed, out data));
			// A failed check leaves data null.
			Assert.Null(data);

			byte[] bytes = Convert.FromBase64String(signed);
			// Flipping one bit of the last byte must be enough to fail the check.
			bytes[bytes.Length - 1] ^= 1;
			Assert.False(new SignVerificator(publicKey).VerifyAndDecrypt(Convert.ToBase64String(bytes), out data));
			Assert.False(new SignVerificator(publicKey).VerifyAndDecrypt("not a key", out data));
		}
	}
}
