/*
 * Stand-in for the native hook processes, which are not in this repository: built as
 * WindowGridOverlay.exe and as WindowGrid32.dll / WindowGrid64.dll (started through rundll32 at
 * their RunDll export). Each keeps a hidden top-level window, since a broadcast reaches top-level
 * windows only, and returns when the registered message WindowGridStop arrives.
 *
 * WindowGridOverlay.exe does the work with low-level keyboard and mouse hooks, which need no DLL in
 * other processes, so the two DLLs only wait. It reads the grid size, the overlay's handle and the
 * bindings from the shared memory that the program writes. While the left button drags a window, a
 * binding's key or button with its modifiers held is swallowed and shows the grid for that window
 * (WindowGridShowGrid, then WindowGridArea each time the cursor enters another cell); when the drag
 * ends, the window is placed on the cells and the grid is hidden.
 */
#include <windows.h>

static UINT s_Stop;

static LRESULT CALLBACK WndProc(HWND hwnd, UINT msg, WPARAM wParam, LPARAM lParam)
{
    if (msg == s_Stop)
    {
        PostQuitMessage(0);
        return 0;
    }
    return DefWindowProcW(hwnd, msg, wParam, lParam);
}

static int Run(HINSTANCE instance)
{
    WNDCLASSW wc = { 0 };
    MSG msg;

    s_Stop = RegisterWindowMessageW(L"WindowGridStop");
    wc.lpfnWndProc = WndProc;
    wc.hInstance = instance;
    wc.lpszClassName = L"WindowGridHook";
    RegisterClassW(&wc);
    if (!CreateWindowExW(0, wc.lpszClassName, L"", WS_POPUP, 0, 0, 0, 0, NULL, NULL, instance, NULL))
        return 1;

    while (GetMessageW(&msg, NULL, 0, 0) > 0)
    {
        TranslateMessage(&msg);
        DispatchMessageW(&msg);
    }
    return 0;
}

#ifdef HOOK_DLL
__declspec(dllexport) void CALLBACK RunDll(HWND hwnd, HINSTANCE instance, LPSTR cmdLine, int show)
{
    Run(instance);
}
#else
/* The layouts of src/MemoryMap.cs. */
typedef struct
{
    int GridX, GridY, InputSize, GridWindow;
} SettingsMemory;

typedef struct
{
    int Input;
    short Modifier;
    short Command;
} InputMemory;

enum { Resize = 1, Move = 2, InputMax = 8 };

static const SettingsMemory *s_Settings;
static const InputMemory *s_Input;
static UINT s_ShowGrid, s_Area;

static HWND s_Target;               /* the dragged window while the grid is shown */
static int s_Command;               /* Resize or Move; 0 while the grid is hidden */
static DWORD s_Held;                /* the swallowed key or button, until its release */
static UINT_PTR s_Timer;            /* waits for the end of the system's move */
static RECT s_Work;                 /* the work area of the grid's monitor */
static SIZE s_Size;                 /* the dragged window's size */
static POINT s_Cursor, s_Start, s_End;  /* cells */

static const void *OpenMemory(const wchar_t *name, SIZE_T size)
{
    HANDLE map = OpenFileMappingW(FILE_MAP_READ, FALSE, name);
    return map ? MapViewOfFile(map, FILE_MAP_READ, 0, 0, size) : NULL;
}

static HWND Overlay(void)
{
    return (HWND)(INT_PTR)s_Settings->GridWindow;
}

/* Points and cells are packed alike: x in the low 16 bits, y in the next 16. */
static LPARAM Pack(POINT p)
{
    return (LPARAM)((WORD)p.x | (DWORD)(WORD)p.y << 16);
}

/* The top-left corner of cell (x, y); cell edges are i * width / GridX, as in GridWindow.GetGridRect. */
static POINT Corner(LONG x, LONG y)
{
    POINT p;
    p.x = s_Work.left + x * (s_Work.right - s_Work.left) / s_Settings->GridX;
    p.y = s_Work.top + y * (s_Work.bottom - s_Work.top) / s_Settings->GridY;
    return p;
}

/* The last cell whose edge is at or before offset p, within the grid. */
static LONG Cell(LONG p, LONG n, LONG length)
{
    LONG i = ((p + 1) * n - 1) / length;
    return i < 0 ? 0 : i >= n ? n - 1 : i;
}

static POINT CellAt(LONG x, LONG y)
{
    POINT cell;
    cell.x = Cell(x - s_Work.left, s_Settings->GridX, s_Work.right - s_Work.left);
    cell.y = Cell(y - s_Work.top, s_Settings->GridY, s_Work.bottom - s_Work.top);
    return cell;
}

/* The WPF ModifierKeys bits held now: Alt 1, Control 2, Shift 4, Windows 8. */
static int Modifiers(void)
{
    return (GetAsyncKeyState(VK_MENU) < 0 ? 1 : 0) | (GetAsyncKeyState(VK_CONTROL) < 0 ? 2 : 0) |
        (GetAsyncKeyState(VK_SHIFT) < 0 ? 4 : 0) |
        (GetAsyncKeyState(VK_LWIN) < 0 || GetAsyncKeyState(VK_RWIN) < 0 ? 8 : 0);
}

/* Posts the cells when the cursor has entered another cell. */
static void Track(POINT pt)
{
    POINT cell = CellAt(pt.x, pt.y), corner;
    if (cell.x == s_Cursor.x && cell.y == s_Cursor.y)
        return;
    s_Cursor = cell;
    if (s_Command == Move)
    {
        /* The window keeps its size: the end cell holds its bottom-right corner. */
        s_Start = cell;
        corner = Corner(cell.x, cell.y);
        s_End = CellAt(corner.x + s_Size.cx - 1, corner.y + s_Size.cy - 1);
    }
    else
    {
        s_End = cell;
    }
    PostMessageW(Overlay(), s_Area, Pack(s_Start), Pack(s_End));
}

static BOOL InMoveSize(HWND window)
{
    GUITHREADINFO info = { sizeof(info) };
    return GetGUIThreadInfo(GetWindowThreadProcessId(window, NULL), &info) && (info.flags & GUI_INMOVESIZE);
}

/* A press during a drag: shows the grid for the top-level window under the cursor. */
static BOOL Show(DWORD code)
{
    MONITORINFO monitor = { sizeof(monitor) };
    RECT rect;
    POINT pt;
    HWND window;
    int i, command = 0, size = s_Settings->InputSize < InputMax ? s_Settings->InputSize : InputMax;

    if (!Overlay() || GetAsyncKeyState(VK_LBUTTON) >= 0)
        return FALSE;
    for (i = 0; i < size && !command; ++i)
    {
        if ((DWORD)s_Input[i].Input == code && (Modifiers() & s_Input[i].Modifier) == s_Input[i].Modifier)
            command = s_Input[i].Command;
    }
    GetCursorPos(&pt);
    window = GetAncestor(WindowFromPoint(pt), GA_ROOT);
    if (!command || !window || !InMoveSize(window))
        return FALSE;

    s_Target = window;
    s_Command = command;
    s_Held = code;
    GetMonitorInfoW(MonitorFromPoint(pt, MONITOR_DEFAULTTONEAREST), &monitor);
    s_Work = monitor.rcWork;
    GetWindowRect(window, &rect);
    s_Size.cx = rect.right - rect.left;
    s_Size.cy = rect.bottom - rect.top;
    s_Start = CellAt(pt.x, pt.y);
    s_Cursor.x = -1;
    PostMessageW(Overlay(), s_ShowGrid, command, Pack(pt));
    Track(pt);
    return TRUE;
}

/* Whether the key or button goes no further: a binding's press, its repeats and its release. */
static BOOL Input(DWORD code, BOOL down)
{
    if (code == s_Held)
    {
        if (!down)
            s_Held = 0;
        return TRUE;
    }
    return down && Show(code);
}

/* Runs from the message loop until the system's move has ended, then places the window. */
static void CALLBACK Place(HWND hwnd, UINT msg, UINT_PTR id, DWORD time)
{
    POINT a, b;
    if (InMoveSize(s_Target))
        return;
    KillTimer(NULL, s_Timer);
    s_Timer = 0;
    if (s_Command == Resize)
    {
        /* The window spans both cells and all between. */
        a = Corner(min(s_Start.x, s_End.x), min(s_Start.y, s_End.y));
        b = Corner(max(s_Start.x, s_End.x) + 1, max(s_Start.y, s_End.y) + 1);
        SetWindowPos(s_Target, NULL, a.x, a.y, b.x - a.x, b.y - a.y, SWP_NOZORDER | SWP_NOACTIVATE);
    }
    else
    {
        a = Corner(s_Start.x, s_Start.y);
        SetWindowPos(s_Target, NULL, a.x, a.y, 0, 0, SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE);
    }
    s_Command = 0;
    PostMessageW(Overlay(), s_ShowGrid, 0, 0);
}

static LRESULT CALLBACK KeyboardProc(int code, WPARAM wParam, LPARAM lParam)
{
    if (code == HC_ACTION &&
        Input(((KBDLLHOOKSTRUCT *)lParam)->vkCode, wParam == WM_KEYDOWN || wParam == WM_SYSKEYDOWN))
        return 1;
    return CallNextHookEx(NULL, code, wParam, lParam);
}

static LRESULT CALLBACK MouseProc(int code, WPARAM wParam, LPARAM lParam)
{
    if (code == HC_ACTION)
    {
        if (s_Command && !s_Timer && wParam == WM_MOUSEMOVE)
            Track(((MSLLHOOKSTRUCT *)lParam)->pt);
        else if (s_Command && !s_Timer && wParam == WM_LBUTTONUP)
            s_Timer = SetTimer(NULL, 0, 10, Place);
        else if ((wParam == WM_RBUTTONDOWN || wParam == WM_RBUTTONUP) && Input(VK_RBUTTON, wParam == WM_RBUTTONDOWN))
            return 1;
        else if ((wParam == WM_MBUTTONDOWN || wParam == WM_MBUTTONUP) && Input(VK_MBUTTON, wParam == WM_MBUTTONDOWN))
            return 1;
    }
    return CallNextHookEx(NULL, code, wParam, lParam);
}

int WINAPI WinMain(HINSTANCE instance, HINSTANCE previous, LPSTR cmdLine, int show)
{
    /* Cursor, work area and window positions all in pixels, as the hooks report the cursor. */
    SetProcessDPIAware();
    s_Settings = OpenMemory(L"WindowGridMapping_Hook", sizeof(SettingsMemory));
    s_Input = OpenMemory(L"WindowGridMapping_Input", InputMax * sizeof(InputMemory));
    if (!s_Settings || !s_Input)
        return 1;
    s_ShowGrid = RegisterWindowMessageW(L"WindowGridShowGrid");
    s_Area = RegisterWindowMessageW(L"WindowGridArea");
    SetWindowsHookExW(WH_KEYBOARD_LL, KeyboardProc, instance, 0);
    SetWindowsHookExW(WH_MOUSE_LL, MouseProc, instance, 0);
    return Run(instance);
}
#endif
