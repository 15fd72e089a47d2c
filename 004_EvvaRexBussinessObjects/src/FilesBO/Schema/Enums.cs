/*
 * Declares the SchemaValuesChangedHandler delegate for SchemaValueChangedEventArgs events, plus
 * VfpProperyPart and VfpScapeSpecialsMode with explicit numbers.
 */
namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    public delegate void SchemaValuesChangedHandler(object sender, SchemaValueChangedEventArgs e);

    public enum VfpProperyPart
    {
        Name = 0,
        Value = 1,
    }

    public enum VfpScapeSpecialsMode
    {
        Encode = 0,
        Decode = 1,
        DecodeEscaped = 2,
        EncodeString = 3,
        DecodeString = 4,
    }
}
