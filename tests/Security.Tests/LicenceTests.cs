using System;
using GalriTo.Base;
using Xunit;

namespace Security.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void LicenceStateFollowsTheStatusAlone()
        {
            RegDetails oDetails = new RegDetails { IsRegistered = true, Validity = 365, RegisterDate = DateTime.Now.AddDays(-10) };

            Assert.Equal(eRegStats.Trial, oDetails.RegStatus);
            Assert.False(oDetails.IsRegistered);
            Assert.Equal(0, oDetails.DaysRemaining);

            oDetails.RegStatus = eRegStats.Registered;
            Assert.True(oDetails.IsRegistered);
            Assert.Equal(355, oDetails.DaysRemaining);

            oDetails.RegStatus = eRegStats.TrialExpired;
            Assert.True(oDetails.IsExprired);
            Assert.False(oDetails.IsRegistered);
        }
    }
}
