using Newtonsoft.Json;
using VelvaVan.Core.Models.Web.Responses.Settings;
using Xunit;

namespace VelvaVan.Tests
{
    public class SupportedVersionResponseTests
    {
        [Fact]
        public void ServerAnswerFillsUpdateFlagStoreLinkAndDialogTexts()
        {
            const string json = "{\"updateRequired\":true,\"updateUrl\":\"market://details\",\"metaData\":{\"header\":\"h\",\"body\":\"b\",\"cancelCTS\":\"c\",\"updateCTS\":\"u\"}}";

            SupportedVersionResponseModel model = JsonConvert.DeserializeObject<SupportedVersionResponseModel>(json);

            Assert.True(model.IsUpdateRequired);
            Assert.Equal("market://details", model.MarketUrl);
            Assert.Equal("c", model.SupportedVersionMetaDataResponseModel.CancelButton);
            Assert.Equal("u", model.SupportedVersionMetaDataResponseModel.OkButton);
        }
    }
}
