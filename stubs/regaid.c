/* Stand-in for the native helper regaid.dll: exports SetVerVB, takes the version string and leaves it as it is. */
void SetVerVB(char *sVer)
{
    (void)sVer;
}
