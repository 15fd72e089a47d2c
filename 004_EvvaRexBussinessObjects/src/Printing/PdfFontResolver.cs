/*
 * Supplies PdfSharpCore with font data by mapping every requested family onto the embedded Noto
 * Sans fonts. ResolveTypeface turns a family name and style flags into a face name: the family is
 * mapped through FamilyMap, and unknown names fall back to the default. A style suffix is then
 * appended. GetFont looks that face name up in ResourceMap and reads the matching TTF from this
 * assembly's manifest resources. The two maps are coupled, because every face name ResolveTypeface
 * can produce needs a ResourceMap key, or GetFont throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PdfSharpCore.Fonts;

namespace EvvaRex.BussinessObjects.Printing
{
    public sealed class PdfFontResolver : IFontResolver
    {
        public string DefaultFontName
        {
            get
            {
                return "Noto Sans";
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            String mappedFamily;
            // The lookup ignores case, so "arial" with isBold set resolves to "Noto Sans#Bold"
            // through the mapping and suffix below.
            if (!FamilyMap.TryGetValue(familyName, out mappedFamily) || String.IsNullOrEmpty(mappedFamily))
            {
                mappedFamily = DefaultFontName;
            }

            String suffix;
            if (isBold && isItalic) suffix = "#BoldItalic";
            else if (isBold) suffix = "#Bold";
            else if (isItalic) suffix = "#Italic";
            else suffix = String.Empty;

            var faceName = mappedFamily + suffix;
            return new FontResolverInfo(faceName);
        }

        public byte[] GetFont(string faceName)
        {
            String resourceName;
            // A face name with no entry here, or a mapped resource that the assembly does not
            // contain (null stream), falls through to the exception below.
            if (ResourceMap.TryGetValue(faceName, out resourceName))
            {
                var asm = typeof(PdfFontResolver).Assembly;
                using (var stream = asm.GetManifestResourceStream(resourceName))
                {
                    if (stream != null)
                    {
                        using (var ms = new MemoryStream())
                        {
                            stream.CopyTo(ms);
                            return ms.ToArray();
                        }
                    }
                }
            }

            throw new InvalidOperationException(
                "Embedded font not found for face '" + faceName + "'. " +
                "Ensure the TTF is added as EmbeddedResource: " + faceName);
        }

        /// <summary>
        /// Maps requested family names, case-insensitively, to the family that has embedded files;
        /// every value must be a family whose four styled face names exist in ResourceMap.
        /// </summary>
        private static readonly Dictionary<String, String> FamilyMap =
            new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
        {
            { "Noto Sans", "Noto Sans" },
            { "Tahoma", "Noto Sans" },
            { "Segoe UI", "Noto Sans" },
            { "Arial", "Noto Sans" },
            { "Courier New", "Noto Sans" }
        };

        /// <summary>
        /// Keys are exactly the face names ResolveTypeface builds (family plus "", "#Bold",
        /// "#Italic" or "#BoldItalic"); values are manifest resource names read by GetFont.
        /// </summary>
        private static readonly Dictionary<String, String> ResourceMap =
            new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
        {
            { "Noto Sans", "EvvaRex.BussinessObjects.Printing.Fonts.NotoSans-Regular.ttf" },
            { "Noto Sans#Bold", "EvvaRex.BussinessObjects.Printing.Fonts.NotoSans-Bold.ttf" },
            { "Noto Sans#Italic", "EvvaRex.BussinessObjects.Printing.Fonts.NotoSans-Italic.ttf" },
            { "Noto Sans#BoldItalic", "EvvaRex.BussinessObjects.Printing.Fonts.NotoSans-BoldItalic.ttf" }
        };
    }
}
