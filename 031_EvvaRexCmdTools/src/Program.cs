/*
 * Fills ParmsInfo from the command line or from Config.xml, then repeats the CmdFuncs menu until
 * the user enters 9 or 99. AsyncContext.Run keeps the async menu loop on one thread and does not
 * return until it ends.
 */
using Nito.AsyncEx;
using EvvaRex.Launcher;

namespace EvvaRex.CmdTools
{
    public class Program
    {
         static void Main(string[] args)
        {
            AsyncContext.Run(() => MainAsync(args));
        }

        static async void MainAsync(string[] args)
        {
            // The arguments are user, password, server, database and files database. A sixth
            // argument sets FileId, and the literal "null" means none. With seven arguments
            // TestMode turns on and FileId stays null.
            if (args.Length >= 5)
            {
                ParmsInfo.User = args[0];
                ParmsInfo.Password = args[1];
                ParmsInfo.Server = args[2];
                ParmsInfo.DbName = args[3];
                ParmsInfo.DbNameArchivos = args[4];
                ParmsInfo.FileId = args.Length == 6 ? (args[5] != "null" ? args[5] : null) : null;
                ParmsInfo.TestMode = args.Length == 7; 
            }
            else
            {
                ParmsInfo.User = CmdFuncs.GetParm("DataBaseConnection", "User");
                ParmsInfo.Password = CmdFuncs.GetParm("DataBaseConnection", "Password");
                ParmsInfo.Server = CmdFuncs.GetParm("DataBaseConnection", "Server");
                ParmsInfo.DbName = CmdFuncs.GetParm("DataBaseConnection", "DbName");
                ParmsInfo.DbNameArchivos = CmdFuncs.GetParm("DataBaseConnection", "DbNameArchivos");
            }

            int userInput;
            do
            {
                userInput = CmdFuncs.DisplayMenu();
                await CmdFuncs.ProcesarMenu(userInput);
            }
            while (userInput != 9 && userInput != 99);
        }
    }
}
