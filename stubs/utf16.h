/* Shared by the stand-ins stubs/DscTree.c and stubs/PlatePatterns.c (included, not built alone). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* UTF-8 to a new zero-terminated UTF-16 string. */
static uint16_t *Utf16(const char *s)
{
	uint16_t *r = malloc((strlen(s) + 1) * sizeof *r), *p = r;
	const unsigned char *u = (const unsigned char *)s;
	while (*u) {
		uint32_t ch = *u++;
		int more = ch >= 0xF0 ? 3 : ch >= 0xE0 ? 2 : ch >= 0xC0 ? 1 : 0;
		if (more)
			ch &= 0x3F >> more;
		for (; more > 0 && (*u & 0xC0) == 0x80; more--)
			ch = (ch << 6) | (*u++ & 0x3F);
		if (ch >= 0x10000) {
			*p++ = (uint16_t)(0xD800 + ((ch - 0x10000) >> 10));
			ch = 0xDC00 + (ch & 0x3FF);
		}
		*p++ = (uint16_t)ch;
	}
	*p = 0;
	return r;
}
