/* Stand-in for the Windows C runtime's wcslen (msvcrt.dll), whose wchar_t is 16 bits: the gx and
 * cm assemblies send their wcslen calls here through a dllmap in gx.dll.config / cm.dll.config,
 * because Mono maps msvcrt.dll to glibc, whose wcslen counts 4-byte characters. */
#include <stddef.h>
#include <stdint.h>

/* Number of UTF-16 code units before the terminating zero. */
size_t wcslen16(const uint16_t *s)
{
	const uint16_t *p = s;
	while (*p)
		p++;
	return (size_t)(p - s);
}
