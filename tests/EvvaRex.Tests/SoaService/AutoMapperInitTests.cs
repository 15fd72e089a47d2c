using EvvaRex.Helpers;
using Xunit;
using Shared = EvvaRex.Modelos.Shared;
using Trans = EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Tests.SoaService
{
    public class AutoMapperInitTests
    {
        // 051's Infraestructure.GetDb starts these maps and copies the caller's credentials with them before it opens the database;
        // its services copy the rows of the repositories into the SOA models the same way.
        [Fact]
        public void Init_BuildsValidMapsThatCopyCredentialsAndRows()
        {
            AutoMapperInit.Init();
            AutoMapperInit.Mapper.ConfigurationProvider.AssertConfigurationIsValid();

            var creds = AutoMapperInit.Mapper.Map<Shared.UserCredentials>(new Shared.UserCredentials("ana", "clave", "tok", "pc1"));
            Assert.Equal(("ana", "clave", "pc1"), (creds.Usuario, creds.Password, creds.MachineName));
            var tag = AutoMapperInit.Mapper.Map<Shared.EvvaRex_vw_TagsXItem>(new Trans.EvvaRex_vw_TagsXItem { IdTag = 7, NumIdConcepto = 12m, ValorAdjunto = "x" });
            Assert.Equal((7, 12m, "x"), (tag.IdTag, tag.NumIdConcepto, tag.ValorAdjunto));
        }
    }
}
