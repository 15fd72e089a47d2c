/*
 * Holds up to four key parts and joins them into one cache-key string.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.BussinessObjects.CacheInfo;
public class CacheHelperParms
{
    public CacheHelperParms(object key, object? key2 = null, object? key3 = null, object? key4 = null)
    {
        Key = key;
        Key2 = key2;
        Key3 = key3;
        Key4 = key4;
    }
    public object Key { get; set; }
    public object Key2 { get; set; }
    public object? Key3 { get; set; }
    public object? Key4 { get; set; }

    public string GetKey()
    {
        // Each part is trimmed, and parts after the first get a leading underscore. Null parts are
        // skipped, separator included: Key "A ", Key2 5, Key3 null, Key4 "x" gives "A_5_x".
        var key = $"{(Key == null ? string.Empty : Key.ToString()!.Trim())}" +
                  $"{(Key2 == null ? string.Empty : $"_{Key2.ToString()!.Trim()}")}" +
                  $"{(Key3 == null ? string.Empty : $"_{Key3.ToString()!.Trim()}")}" +
                  $"{(Key4 == null ? string.Empty : $"_{Key4.ToString()!.Trim()}")}";
        return key;
    }
}
