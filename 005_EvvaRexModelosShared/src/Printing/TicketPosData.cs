namespace EvvaRex.Modelos.Shared.Printing
{
}
