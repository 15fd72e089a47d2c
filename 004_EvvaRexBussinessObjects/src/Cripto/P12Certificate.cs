/*
 * Loads a PKCS#12 file with BouncyCastle and keeps its store, the private key of the first alias
 * that holds a key, and that alias's certificate chain. The loading constructor lets any failure
 * reach the caller. TestCert runs the same steps but records the error in an EstadoProceso instead
 * of throwing. SaveToP12File writes the loaded store back out with the same password.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System;
using System.IO;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects.Cripto
{
    public class P12Certificate
    {
        public AsymmetricKeyParameter Key { get; private set; }
        public Pkcs12Store Store { get; set; }
        public X509Certificate[] Chain { get; private set; }

        protected string PfxPwd { get; set; }
        protected string PfxPath { get; set; }

        /// <summary>
        /// Leaves Store, Key and Chain null, so SaveToP12File cannot be used until TestCert has
        /// loaded a file.
        /// </summary>
        public P12Certificate()
        {
            PfxPwd = null;
            PfxPath = null;
        }

        /// <summary>
        /// The file is loaded at once and any failure reaches the caller. A null password is
        /// taken as an empty one.
        /// </summary>
        public P12Certificate(string rutaCompletaDelPfx, string claveDelPfx = null)
        {
            try
            {
                PfxPwd = claveDelPfx;
                PfxPath = rutaCompletaDelPfx;
                Store = LoadPkcs12Store(PfxPath, PfxPwd);
                string alias = GetCertificateAlias(Store);
                Key = Store.GetKey(alias).Key;
                Chain = Store.GetCertificateChain(alias).Select(x => x.Certificate).ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the file read-only and closes it once the store is built. A null password is used
        /// as an empty one.
        /// </summary>
        public Pkcs12Store LoadPkcs12Store(string filePath, string password)
        {
            using (var file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Pkcs12Store store = new Pkcs12StoreBuilder().Build();
                store.Load(file, password?.ToCharArray() ?? new char[0]);

                return store;
            }
        }

        /// <summary>
        /// PfxPath and PfxPwd are set before the load. If the load fails, they hold the new values
        /// while Store, Key and Chain keep whatever they held before.
        /// </summary>
        public EstadoProceso TestCert(string rutaCompletaDelPfx, string claveDelPfx)
        {
            EstadoProceso Result = new EstadoProceso();

            try
            {
                PfxPwd = claveDelPfx;
                PfxPath = rutaCompletaDelPfx;

                Store = LoadPkcs12Store(PfxPath, claveDelPfx);
                string alias = GetCertificateAlias(Store);
                Key = Store.GetKey(alias).Key;

                Chain = Store.GetCertificateChain(alias).Select(x => x.Certificate).ToArray();
            }
            catch (Exception err)
            {
                Result.AddInconsistencia("", $"P12Certificate.TestCert({rutaCompletaDelPfx})", err);
            }

            return Result;
        }

        public string SaveToP12File()
        {
            // The output goes next to the source with a .p12 extension; for example, certs/a.pfx
            // becomes certs/a.p12. If the source already ends in .p12, that same file is deleted
            // and rewritten.
            var fileInfo = Path.ChangeExtension(PfxPath, "p12");

            File.Delete(fileInfo);

            // Guardar
            var outStream = new MemoryStream();
            // The store is saved with the same password it was loaded with, using a fresh
            // SecureRandom. The method returns the path it wrote.
            Store.Save(outStream, PfxPwd?.ToCharArray() ?? new char[0], new SecureRandom());
            File.WriteAllBytes(fileInfo, outStream.ToArray());
            return fileInfo;
        }

        /// <summary>
        /// Returns the first alias, in the store's enumeration order, that holds a private key
        /// entry, or null if there is none.
        /// </summary>
        private static string GetCertificateAlias(Pkcs12Store store)
        {
            foreach (string alias in store.Aliases)
            {
                if (store.IsKeyEntry(alias))
                {
                    return alias;
                }
            }
            return null;
        }
    }
}
