namespace EvvaRex.DbTools
{
}
