// Stand-in for DCCLock.dll, the native licence check that SoftwareLocking.CheckAppLicense calls
// first thing at start-up. It always refuses (returns 1), as the check does without a licence,
// so the program stops at its start. Build it on Windows with the Microsoft C++ compiler, which
// decorates this function as ?CheckAppLicense@@YAHH@Z, the entry point that the DllImport names:
//     cl /LD DCCLock.cpp
__declspec(dllexport) int CheckAppLicense(int code)
{
    (void)code;
    return 1;
}
