/// <summary>
/// The type that ScenceUIControl's using static line names; nothing in it is called.
/// </summary>
public class Switchlight
{
}
