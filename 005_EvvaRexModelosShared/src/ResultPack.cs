using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools;
using System;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Packs service results into compressed strings
    /// </summary>
    public static class ResultPack
    {
        /// <summary>
        /// Runs after every unpack; ApiFuncs.Ocupar sets it to DesOcupar so the busy state ends
        /// once a result is read.
        /// </summary>
        public static Action UnPackAction { get; set; }

        /// <summary>
        /// Reverse of Pack: decrypts (when subscribed, with the same keys given to Pack), unzips
        /// and reads the envelope; its inconsistencies are joined to the validable's.
        /// </summary>
        public static EvvaRexSoaResult Unpack(string packedResult, IValidable validable, bool subscribed = false, string privateKey = null, string publicKey = null)
        {
            if (subscribed)
                packedResult = AesCryptHelper.DeCrypt(packedResult, publicKey, privateKey);

            EvvaRexSoaResult result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(packedResult));
            validable.EstadoValidar.JoinSimple(result.EstadoValidar);
            UnPackAction?.Invoke();
            return result;
        }

        /// <summary>
        /// The JSON text of the result, not deserialized.
        /// </summary>
        public static string GetJsonResult(IValidable validable, string packedResult)
        {
            return Unpack(packedResult, validable).Result as string;
        }

        /// <summary>
        /// The result deserialized as T; default(T) when the envelope carries none.
        /// </summary>
        public static T GetResult<T>(IValidable validable, string packedResult, bool subscribed = false, string privateKey = null, string publicKey = null)
        {
            string json = Unpack(packedResult, validable, subscribed, privateKey, publicKey).Result as string;
            return json == null ? default : JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Serialized Result
        /// </summary>
        /// <param name="result">Serializable result</param>
        /// <param name="contractResolver">contract resolver to output</param>
        /// <param name="crypt">Enables result encryption</param>
        /// <param name="privateKey">private key for encription</param>
        /// <param name="publicKey">public key for encription</param>
        /// <returns>Zipped result string</returns>
        public static string Pack(EvvaRexSoaResult result, IContractResolver contractResolver = null, bool crypt = false, string privateKey = null, string publicKey = null)
        {
            string json;

            if (contractResolver == null)
            {
                // Reference loops are skipped rather than thrown, so cyclic object graphs
                // serialize with the repeated back-references left out.
                json = JsonConvert.SerializeObject(
                    result,
                    new JsonSerializerSettings()
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                    }
                );
            }
            else
            {
                json = JsonConvert.SerializeObject(
                    result,
                    new JsonSerializerSettings()
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ContractResolver = contractResolver
                    }
                );
            }

            // Compression always runs, even when encryption is off, so every packed result is
            // Base64 of zipped JSON.
            string encodedResult = Zipper.ZipToBase64String(json);

            if (crypt)
            {
                // Encryption wraps the Base64 text, so a client must decrypt before unzipping.
                // Note the argument order here is public key then private key, the reverse of this
                // method's parameters.
                encodedResult = AesCryptHelper.Crypt(encodedResult, publicKey, privateKey);
            }

            return encodedResult;
        }

        /// <summary>
        /// The result is serialized to JSON first and stored as text inside the envelope, then the
        /// envelope itself is packed; clients must parse Result a second time.
        /// </summary>
        public static string Pack(object result, EstadoProceso estadoValidar, IContractResolver contractResolver = null, bool crypt = false, string privateKey = null, string publicKey = null)
        {
            EvvaRexSoaResult evvaRexResult = null;

            if (contractResolver == null)
            {
                evvaRexResult = new EvvaRexSoaResult()
                {
                    Result = JsonConvert.SerializeObject(
                    result,
                    new JsonSerializerSettings()
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                    }
                ),
                    EstadoValidar = estadoValidar
                };
            }
            else
            {
                evvaRexResult = new EvvaRexSoaResult()
                {
                    Result = JsonConvert.SerializeObject(
                    result,
                    new JsonSerializerSettings()
                    {

                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ContractResolver = contractResolver
                    }
                ),
                    EstadoValidar = estadoValidar
                };
            }

            // The inner value is already a JSON string, so the outer envelope is serialized with
            // default contracts; the caller's resolver applied only to the inner object.
            return Pack(evvaRexResult, null, crypt, privateKey, publicKey);
        }
    }
}
