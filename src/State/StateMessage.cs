/*
 * State lifecycle messages: begin and end, each in a plain form and a global form.
 */
namespace SharedEngine.State
{
    public enum StateMessage
    {
        BeginState = 0,
        EndState,
        GlobalBeginState,
        GlobalEndState
    }
}
