/*
 * Loose checks on a URL, a list of e-mail addresses and a file path, each returning a bool.
 */
using System;
using System.Text.RegularExpressions;

namespace EvvaRex.Modelos.Shared.Helpers
{
    public static class CommonFuncs
    {
        public static bool CheckURLValid(string strURL)
        {
            bool ret = Uri.IsWellFormedUriString(strURL, UriKind.RelativeOrAbsolute);
            return ret;
        }

        public static bool IsValidMailList(string recipients)
        {
            recipients = recipients.Replace(",", ";");
            recipients = recipients.Replace(" ", "");
            string pattern = @"^(([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5}){1,25})+([;.](([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5}){1,25})+)*$";
            Match match = Regex.Match(recipients, pattern);
            return match.Success;
        }


        /// <summary>
        /// Only checks that GetFullPath accepts the text. Any exception, such as one for null or
        /// empty input, gives false, and the path need not exist.
        /// </summary>
        public static bool PathIsValid(string inputPath)
        {
            try
            {
                var fullPath = System.IO.Path.GetFullPath(inputPath);            
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }


    }
}
