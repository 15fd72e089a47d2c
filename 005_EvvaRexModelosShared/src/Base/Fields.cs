namespace EvvaRex.Modelos.Shared.Base
{
    public static class Fields
    {
       public static string ValidarSiempre = "*";
       public static string TodosLosCampos = "*";
       public static string ValidarTodos = "~";

    }
}
