namespace WindowGrid
{
    /// <summary>
    /// Windows virtual-key codes.
    /// </summary>
    public enum KeyCode
    {
        MOUSE_RBUTTON = 0x02,
        MOUSE_MBUTTON = 0x04,
        KEY_SPACE = 0x20,
        KEY_LCONTROL = 0xA2
    }

    /// <summary>
    /// What a binding does to the window under the cursor, as GridWindow's WindowMode.
    /// </summary>
    public enum Commands
    {
        None = 0,
        Resize = 1,
        Move = 2
    }
}
