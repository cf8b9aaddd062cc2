// The wax on the feet: dragged as drag_for.
public class drag_for_feet : drag_for {
}
