/*
 * Session is declared with no members, fields or behaviour of its own.
 */
namespace TorriRel.BL
{
    public class Session
    {
    }
}
