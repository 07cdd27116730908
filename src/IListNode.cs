/// <summary>
/// Lets an object sit in a linked list through untyped previous, next and owning-list references.
/// </summary>
public interface IListNode
{
	object prev { get; set; }
	object next { get; set; }
	object list { get; set; }
}
