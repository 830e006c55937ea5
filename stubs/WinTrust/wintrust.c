/* Stand-in for wintrust.dll (WinVerifyTrust) on Mono/Linux, mapped by VxUpdate.dll.config.
   There is no Authenticode trust provider here, so no file is ever trusted: every call answers
   TRUST_E_PROVIDER_UNKNOWN, and the caller treats any non-zero answer as "not properly signed". */
unsigned int WinVerifyTrust(void *hWnd, void *pgActionID, void *pWVTData)
{
    (void)hWnd; (void)pgActionID; (void)pWVTData;
    return 0x800B0001u; /* TRUST_E_PROVIDER_UNKNOWN */
}
