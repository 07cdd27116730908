/// <summary>
/// Fixed-capacity ring of samples; autofree tells whether a full ring drops its oldest sample.
/// NetGame only creates its rings and sets the flag.
/// </summary>
public class RingBuffer<T>
{
    public bool autofree;

    private readonly T[] items;

    public RingBuffer(int capacity)
    {
        items = new T[capacity];
    }
}
