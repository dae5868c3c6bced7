using GalriTo.ServiceHelper;
using Xunit;

namespace Security.Tests
{
    public class ServiceHelperTests
    {
        [Fact]
        public void EncryptedTextOpensOnlyWithItsPassword()
        {
            string sCipher = CustomCryptoHelper.GetEncryptString("4111 1111 1111 1111", "master1");

            Assert.NotEqual("4111 1111 1111 1111", sCipher);
            Assert.Equal("4111 1111 1111 1111", CustomCryptoHelper.DecryptString(sCipher, "master1"));
            Assert.NotEqual("4111 1111 1111 1111", CustomCryptoHelper.DecryptString(sCipher, "master2"));
        }

        public class KeyStatus
        {
            public int kst { get; set; }
        }

        [Fact]
        public void ReplyIsReadUnderTheFunctionsRootName()
        {
            Assert.Equal(3, CustomJsonResult.DeserializeSingle<KeyStatus>("{\"GetKeyStatusData\":{\"kst\":3}}", "GetKeyStatusData").Data.kst);
            Assert.Equal(2, CustomJsonResult.Deserialize<KeyStatus>("{\"ListData\":[{\"kst\":1},{\"kst\":2}]}", "ListData").Data[1].kst);
        }
    }
}
