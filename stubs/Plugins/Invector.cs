// Stand-in for the Invector character controller package: only the namespace that ScenceUIControl's
// using line names. Nothing in it is called.
namespace Invector.vCharacterController
{
    internal static class Placeholder { }
}
