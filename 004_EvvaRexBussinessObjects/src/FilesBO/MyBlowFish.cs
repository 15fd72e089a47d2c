using System;

namespace EvvaRex.BussinessObjects.FilesBO
{
    public class MyBlowFish
    {
        public int BlowFishIniciado { get; set; }
        public string ParXR { get; set; }
        public string ParXL { get; set; }

        public int BlosfishInicializar(string key)
        {
            throw new NotImplementedException("BlosfishInicializar");
        }

        public string DecodificarPalabra(string palabra)
        {
            throw new NotImplementedException("DecodificarPalabra");
        }

        public string CodificarPalabra(string palabra)
        {
            throw new NotImplementedException("CodificarPalabra");
        }

        public void BlowfishDesencriptar()
        {
            throw new NotImplementedException("BlowfishDesencriptar");
        }

        public string Decodificar(string texto)
        {
            throw new NotImplementedException("Decodificar");
        }

        /// <summary>
        /// strLastKey is a local reset on each call, so the key is always treated as new and the
        /// cipher is re-initialised. With the members above unimplemented, this path throws.
        /// </summary>
        public string DecodificarBlowFish(string mensaje,string PalabraClave)
        {
            string strLastKey = string.Empty;
            decimal LngRealLen;
            LngRealLen = default(decimal);
            string strTemp = string.Empty;
            mensaje = mensaje.Trim();
            PalabraClave = PalabraClave.Trim();

            //Si el blowfish no esta inicializado o el Key es Distinto
            //inicializar el blowfish
            if (strLastKey == string.Empty || PalabraClave != strLastKey)
            {
                BlowFishIniciado = 0;
                strLastKey = PalabraClave; //Actualizar
            }

            //Ya esta inicializado o se inicializa el BlowFish
            if (BlowFishIniciado == 1 || BlosfishInicializar(PalabraClave) == 1)
            {
                //Preparar Texto de Acuerdo al Blowsish
                //Blowfish notifica Error de padding
                LngRealLen = mensaje.Length;
                //Se completa con 0 si es necesario
                decimal intlen = (LngRealLen - ((int)(LngRealLen / 16) * 16)) * (LngRealLen % 16) + ((int)(LngRealLen / 16) * 16) - LngRealLen;

                for (int LngIndex = 1; LngIndex < intlen; LngIndex++)
                {
                    mensaje = mensaje + "0";
                }

                LngRealLen = mensaje.Length;
                // Cada 16 caracteres se toman 8 y en otro metodo se le aplica el blowfish desencriptar
                for (int i = 1; i - 1 + 16 <= LngRealLen; i += 16)
                {
                    ParXR = DecodificarPalabra(mensaje.Substring(i - 1, 8)); //DecodificarPalabra devuelve 8 caracteres
                    ParXL = DecodificarPalabra(mensaje.Substring(i - 1 + 8, 8)); //DecodificarPalabra devuelve 8 caracteres
                    BlowfishDesencriptar();
                    strTemp = strTemp + CodificarPalabra(ParXR) + CodificarPalabra(ParXL);
                }
                strTemp = Decodificar(strTemp);
            }
            return strTemp;
        }

    }
}
