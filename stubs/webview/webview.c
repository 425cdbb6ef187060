/* Stand-in for the phone's native web view: says which link it was asked to open and returns. */
#include <stdio.h>

int webViewFunction(int link, int orientation)
{
	printf("webview: link %d orientation %d\n", link, orientation);
	fflush(stdout);
	return 0;
}
