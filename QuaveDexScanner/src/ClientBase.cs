/// <summary>
/// Base of the clients that send documents to the web application.
/// </summary>
internal abstract class ClientBase
{
}
