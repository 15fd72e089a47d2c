/*
 * Holds a printer's Name, DisplayName and default flag; FullName simply returns Name.
 */
namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public class CrossPlatformPrinter
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public bool IsDefault { get; set; }   

        public string FullName => Name; 
    }
}
