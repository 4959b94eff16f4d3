/*
 * Mbeg queue entity; every column comes from tEvraraAbstractMessageQueue.
 */
namespace Torrador.IXROVO.Database.Tables;

public class tEvraraMbegQueue : tEvraraAbstractMessageQueue
{
}
