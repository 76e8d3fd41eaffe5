/*
 * Stand-in for the native hook processes, which are not in this repository: built as
 * WindowGridOverlay.exe and as WindowGrid32.dll / WindowGrid64.dll (started through rundll32 at
 * their RunDll export). It hooks nothing and drives no grid. It only keeps a hidden top-level
 * window, since a broadcast reaches top-level windows only, and returns when the registered
 * message WindowGridStop arrives.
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
int WINAPI WinMain(HINSTANCE instance, HINSTANCE previous, LPSTR cmdLine, int show)
{
    return Run(instance);
}
#endif
