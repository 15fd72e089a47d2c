/*
 * Loads a PKCS#12 certificate file with BouncyCastle and keeps its store, the private key of the
 * first key entry and that entry's certificate chain. The path and password are kept so
 * SaveToP12File can write the loaded store back beside the source with a .p12 extension. The
 * loading constructor lets exceptions propagate, while TestCert performs the same load and returns
 * errors in an EstadoProceso.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Security.Certificates;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Data.Entity;
using System.IO;
using System.Linq;

namespace EvvaRex.FacturaElectronica
{
    public class P12Certificate
    {
        public AsymmetricKeyParameter Key { get; private set; }
        public Pkcs12Store Store { get; set; }
        public X509Certificate[] Chain { get; private set; }
        protected string PfxPwd { get; set; }
        protected string PfxPath { get; set; }

        /// <summary>
        /// Leaves path, password and store unset, so SaveToP12File needs Store and PfxPath set
        /// first, for example by TestCert.
        /// </summary>
        public P12Certificate()
        {
            PfxPwd = null;
            PfxPath = null;

        }
        public P12Certificate(string rutaCompletaDelPfx, string claveDelPfx = null)
        {
            try
            {
                PfxPwd = claveDelPfx;
                PfxPath = rutaCompletaDelPfx;

                using (FileStream fs = File.OpenRead(PfxPath))
                {
                    // A null password becomes an empty array, so files without a password can
                    // still be opened.
                    var claveCertificado = claveDelPfx?.ToCharArray() ?? new char[0];
                    Store = new Pkcs12Store(fs, claveCertificado);
                    var keyAlias = GetCertificateAlias(Store);
                    Key = Store.GetKey(keyAlias).Key;
                    Chain = Store.GetCertificateChain(keyAlias).Select(x => x.Certificate).ToArray();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The path and password are replaced before the file is opened, so they change on this
        /// instance even when loading fails.
        /// </summary>
        public EstadoProceso TestCert(string rutaCompletaDelPfx, string claveDelPfx)
        {
            EstadoProceso mEstado = new EstadoProceso();
            try
            {
                PfxPwd = claveDelPfx;
                PfxPath = rutaCompletaDelPfx;

                using (FileStream fs = File.OpenRead(PfxPath))
                {
                    var claveCertificado = claveDelPfx?.ToCharArray() ?? new char[0];
                    Store = new Pkcs12Store(fs, claveCertificado);
                    var keyAlias = GetCertificateAlias(Store);
                    Key = Store.GetKey(keyAlias).Key;
                    Chain = Store.GetCertificateChain(keyAlias).Select(x => x.Certificate).ToArray();
                }
            }
            catch (Exception ex)
            {
                mEstado.AddInconsistencia("", $"{nameof(P12Certificate)}.{nameof(TestCert)}({rutaCompletaDelPfx})", ex);
            }
            return mEstado;
        }

        public string SaveToP12File()
        {
            var p12File = Path.ChangeExtension(PfxPath, "p12");
            // File.Delete does not throw when the file is absent, so an earlier .p12 at that path
            // is simply replaced.
            File.Delete(p12File);
            var stream = new MemoryStream();
            // Saved with the password used for loading, or an empty one when it was null.
            Store.Save(stream, PfxPwd?.ToCharArray() ?? new char[0], new SecureRandom());
            File.WriteAllBytes(p12File, stream.ToArray());
            return p12File;
        }

        /// <summary>
        /// Returns the first alias, in store enumeration order, that holds a private key, or null
        /// when there is none.
        /// </summary>
        private static string GetCertificateAlias(Pkcs12Store store)
        {
            foreach (string alias in store.Aliases)
                if (store.IsKeyEntry(alias))
                    return alias;
            return null;
        }
    }
}
