/// <summary>
/// Declares an empty internal class with no fields, methods or behaviour.
/// </summary>
internal class Main
{
}
