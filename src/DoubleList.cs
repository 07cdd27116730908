/// <summary>
/// Intrusive doubly linked list: the nodes carry their own prev, next and list links.
/// </summary>
public class DoubleList<T> where T : class, IListNode
{
    public int count;
    public T first;

    private T last;

    public void AddLast(T node)
    {
        node.list = this;
        node.prev = last;
        node.next = null;
        if (last == null)
        {
            first = node;
        }
        else
        {
            last.next = node;
        }
        last = node;
        count++;
    }

    public T RemoveFirst()
    {
        var node = first;
        first = (T)node.next;
        if (first == null)
        {
            last = null;
        }
        else
        {
            first.prev = null;
        }
        node.prev = null;
        node.next = null;
        node.list = null;
        count--;
        return node;
    }
}
