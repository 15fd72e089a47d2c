/*
 * Declares the handler signature taking a sender and MostrarColumnaMonedaTransChangedEventArgs.
 */
namespace EvvaRex.Administrativo.BO.ViewModel
{
    public delegate void MostrarColumnaMonedaTransChangedHandler(object sender, MostrarColumnaMonedaTransChangedEventArgs e);
}
