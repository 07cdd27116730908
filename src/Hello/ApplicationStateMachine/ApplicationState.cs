/*
 * Base state whose empty virtual hooks the handler calls on begin, end and update; subclasses
 * override only the hooks they need.
 */
namespace Hello.ApplicationStateMachine
{
    public class ApplicationState
    {
        public ApplicationState()
        {
        }

        public virtual void OnBegin()
        {
        }

        public virtual void OnEnd()
        {
        }

        public virtual void OnUpdate()
        {
        }
    }
}
