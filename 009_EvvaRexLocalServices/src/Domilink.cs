/*
 * Declares an empty public class, Domilink, with no members.
 */
namespace EvvaRex.LocalServices;

public class Domilink
{
	
}
