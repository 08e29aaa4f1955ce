/*
 * Lists mouse directions: none, four sides and four diagonal corners.
 */
namespace MILELOR.Util.Mouse{
    public enum Direction{
        None,
        Top,
        Bottom,
        Left,
        Right,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }    
}
