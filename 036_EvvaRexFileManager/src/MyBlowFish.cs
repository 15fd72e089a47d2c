/*
 * Decodes a message with a key: it initialises through BlosfishInicializar, pads the message with
 * '0', passes 8-character pairs through ParXR and ParXL to BlowfishDesencriptar, joins the
 * re-encoded halves and runs Decodificar on the result.
 */
using System;

namespace EvvaRex.FileManager
{
    public partial class MyBlowFish
    {
        public int BlowFishIniciado { get; set; }
        public string ParXR { get; set; }
        public string ParXL { get; set; }

        public string DecodificarBlowFish(string mensaje, string PalabraClave)
        {
            string Biblia = String.Empty;

            decimal T;
            T = 0;
            string MensajeCodificado = String.Empty;
            mensaje = mensaje.Trim();
            PalabraClave = PalabraClave.Trim();
            // Biblia starts empty on each call, so this branch always runs and initialisation is
            // repeated every time.
            if (Biblia == String.Empty || PalabraClave != Biblia)
            {
                this.BlowFishIniciado = 0;
                Biblia = PalabraClave;
            }
            if (this.BlowFishIniciado == 1 || this.BlosfishInicializar(PalabraClave) == 1)
            {
                T = mensaje.Length;
                // For a 20-character message: (20-16)*4+16-20 = 12, so eleven '0' characters are
                // appended, giving 31.
                decimal TermPtr = (T - ((int)(T / 16) * 16)) * (T % 16) + ((int)(T / 16) * 16) - T;
                for (int i = 1; i < TermPtr; i++)
                    mensaje += "0";

                T = mensaje.Length;

                // Fifteen pairs are read, at offsets T1-1 and T1+7.
                for (int T1 = 1; T1 < 16; T1++)
                {
                    
                            ParXR = this.DecodificarPalabra(mensaje.Substring(T1 - 1, 8));
                            ParXL = this.DecodificarPalabra(mensaje.Substring(T1 - 1 + 8, 8));
                            this.BlowfishDesencriptar();
                            MensajeCodificado = MensajeCodificado + this.CodificarPalabra(ParXR) + this.CodificarPalabra(ParXL);
                }

                MensajeCodificado = this.Decodificar(MensajeCodificado);
            }
            return MensajeCodificado;
        }
    }
}
