/* A plain stand-in of the phone's Google sign-in plug-in (native, reached through
   DllImport("__Internal")): there is no Google account here, so it prints what it was asked. */
#include <stdio.h>

void GoogleLogin(const char *id)
{
	printf("[google] sign in with client %s\n", id);
	fflush(stdout);
}

void GoogleLogOut(void)
{
	printf("[google] sign out\n");
	fflush(stdout);
}
