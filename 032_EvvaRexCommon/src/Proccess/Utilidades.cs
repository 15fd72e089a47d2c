namespace EvvaRex.Common.Proccess
{
    public static class Utilidades
    {
        /// <summary>
        /// Rellena a la izquierda o la derecha un string hasta obtener el tamaño indicado de caracteres
        /// </summary>
        /// <param name="OriginalString">Valor Original</param>
        /// <param name="FinalSize">longitud final</param>
        /// <param name="postition">Posicion de los ceros</param>
        public static string FillZeros(string OriginalString, int FinalSize, Position postition = Position.Right)
        {
            string temp = "";
            string Zeros = "";
            // Trimming happens before measuring, so surrounding spaces are dropped and never count
            // toward the length. A null input throws here.
            OriginalString = OriginalString.Trim();
            int TempSize = OriginalString.Length;
            if (TempSize < FinalSize)
            {
                // Appends FinalSize minus TempSize zeros; "12" with size 5 and Left gives "00012".
                for (int i = 1; i <= (FinalSize - TempSize); i++)
                {
                    Zeros = Zeros + "0";
                }
                switch (postition)
                {
                    case Position.Right:
                        temp = OriginalString + Zeros;
                        break;
                    case Position.Left:
                        temp = Zeros + OriginalString;
                        break;
                }
                return temp;
            }
            else
            {
                // Input already at or over FinalSize is returned whole, not truncated.
                return OriginalString;
            }
        }

        /// <summary>
        /// Rellena una cadena de caracteres segun las normas de identificación de un documento
        /// </summary>
        /// <param name="IdEmpresa">Id de la empresa/Sucursal</param>
        /// <param name="PrefijoDoc">Prefijo del documento</param>
        /// <param name="NumDoc">Numero del documento</param>
        public static string DocId(int IdEmpresa, string PrefijoDoc, decimal NumDoc)
        {
            // Pads to 3+5+17 = 25 characters when each part fits; longer parts push the total past
            // 25. For example, 7, "FV", 123 gives "007" + "000FV" + 14 zeros + "123".
            return FillZeros(IdEmpresa.ToString(), 3, Position.Left) + FillZeros(PrefijoDoc, 5, Position.Left) + FillZeros(NumDoc.ToString("G0"), 17, Position.Left);
        }
    }
}
