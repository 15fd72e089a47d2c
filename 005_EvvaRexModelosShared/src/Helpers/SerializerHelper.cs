/*
 * Turns objects into Base64 text of zipped JSON and back, through Json.NET and Zipper. The two
 * methods work as a pair: a null object gives null, and null text gives default(T).
 */
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Helpers
{
    public static class SerializerHelper
    {
        public static T DeserializeFromB64<T>(string zippedB64)
        {
            return
                zippedB64 == null
                    ? default(T)
                    : JsonConvert
                        .DeserializeObject<T>(Zipper.UnzipBase64String(zippedB64));
        }

        public static string SerializeToB64<T>(T obj)
        {
            // Looping references are skipped instead of making serialization throw.
            return obj == null ?
                        null :
                        Zipper.ZipToBase64String(JsonConvert.SerializeObject(obj,
                                                                        new JsonSerializerSettings
                                                                        { ReferenceLoopHandling = ReferenceLoopHandling.Ignore })
                                                 );
        }

    }
}
