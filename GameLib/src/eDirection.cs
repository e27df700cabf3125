/*
 * Directions and mouse buttons that select which InputHandler stick, D-pad or click test applies.
 */
namespace GameLib
{
    public enum eDirection
    {
        Left,
        Right,
        Up,
        TopLeft,
        TopRight,
        Down,
        BottomLeft,
        BottomRight,
        TOTAL,
        NENHUMA
    }
    public enum eMouseButton
    {
        Left,
		Middle,
        Right
    }
}
