/* Stand-in for urlmon.dll (Internet Explorer's URL moniker library), which is not on these machines:
   UrlMkSetSessionOption, the one function the code imports, accepts the option and succeeds (S_OK).
   The WebBrowser stand-in sends no user-agent of its own. */
__attribute__((visibility("default"))) int UrlMkSetSessionOption(int option, const char *buffer, int length, int reserved)
{
    return 0;
}
