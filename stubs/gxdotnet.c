/* Stand-in for the GX runtime (GXDOTNET.DLL) that 003_gx calls, mapped to libgxdotnet.so by
 * gx.dll.config: only its memory release, FreeGlobal (gx Module.FreeGlobal), which frees a block
 * the runtime allocated from the C heap (GX_PUTGSTRINGARRAY's string array when asked to). */
#include <stdlib.h>

int FreeGlobal(void *block)
{
	free(block);
	return 0;
}
