// The face care tools: dragged as drag_for.
public class drag_for_facewash : drag_for {
}
