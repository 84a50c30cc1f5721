/* Stand-in for the parts of Windows' user32.dll that Mono's libMonoSupportW.so lacks
   (mapped in AlnoMex.exe.config): there are no global hot keys or mouse capture to give up
   under X11 here, so both calls succeed and do nothing. */
int RegisterHotKey(void *hwnd, int id, unsigned int modifiers, unsigned int vk)
{
    return 1;
}

int ReleaseCapture(void)
{
    return 1;
}
