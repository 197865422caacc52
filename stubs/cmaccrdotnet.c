/* Stand-in for the container-code recognition engine (cmaccrdotnet.dll) that 001_cm's cmAccr
 * calls: only CreateHandle, AccrCheckCode and AccrGetResult. A code is checked by the ISO 6346
 * rules (owner code of three letters, category U/J/Z, six-digit serial, check digit); a result is
 * made from the last code the handle checked (no image reading: nothing here adds images).
 * Results are malloc'ed, so the C runtime's free releases them. Return value 0 is success. */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define CMACCRE_NO_IMAGE      537997314
#define CMACCRE_NOMEM         537997322
#define GX_EINVALIDACCRENGINE 537993312

typedef struct { int handle; } gxHANDLE;
typedef struct { int codeLength; int confidence; int numberOfImages; } CMACCR_RESULT;

/* What each handle was given: the last checked code's length and confidence. */
typedef struct { int checked; int length; int confidence; } ENGINE;

static ENGINE *engines;
static int nengines;

static ENGINE *engine(gxHANDLE h)
{
	return (h.handle > 0 && h.handle <= nengines) ? &engines[h.handle - 1] : NULL;
}

int CreateHandle(gxHANDLE *handle, const uint16_t *name, const uint16_t *group)
{
	ENGINE *grown = realloc(engines, (nengines + 1) * sizeof(ENGINE));
	(void)name; (void)group;
	if (!grown)
		return CMACCRE_NOMEM;
	engines = grown;
	memset(&engines[nengines], 0, sizeof(ENGINE));
	handle->handle = ++nengines;
	return 0;
}

/* ISO 6346 values: letters from A = 10 upward, skipping the multiples of 11. */
static int value(char c)
{
	static const int letters[26] = { 10, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 23, 24,
		25, 26, 27, 28, 29, 30, 31, 32, 34, 35, 36, 37, 38 };
	return (c >= 'A' && c <= 'Z') ? letters[c - 'A'] : c - '0';
}

/* Confidence is the share (in percent) of the 12 checks met: each of the 11 characters in the
 * form its place asks for, and the check digit; the code is valid when all are met. */
int AccrCheckCode(gxHANDLE h, const char *code, int *confidence, int *valid)
{
	ENGINE *e = engine(h);
	int i, ok = 0, len, sum = 0;

	if (!e)
		return GX_EINVALIDACCRENGINE;
	len = (int)strlen(code);
	if (len == 11) {
		for (i = 0; i < 11; i++) {
			char c = code[i];
			if (i < 3 ? (c >= 'A' && c <= 'Z')
				: i == 3 ? (c == 'U' || c == 'J' || c == 'Z')
				: (c >= '0' && c <= '9'))
				ok++;
		}
		if (ok == 11) {
			for (i = 0; i < 10; i++)
				sum += value(code[i]) << i;
			if (sum % 11 % 10 == code[10] - '0')
				ok++;
		}
	}
	*confidence = ok * 100 / 12;
	*valid = ok == 12;
	e->checked = 1;
	e->length = len;
	e->confidence = *confidence;
	return 0;
}

int AccrGetResult(gxHANDLE h, CMACCR_RESULT **result)
{
	ENGINE *e = engine(h);
	CMACCR_RESULT *r;

	if (!e)
		return GX_EINVALIDACCRENGINE;
	if (!e->checked)
		return CMACCRE_NO_IMAGE;
	r = malloc(sizeof *r);
	if (!r)
		return CMACCRE_NOMEM;
	r->codeLength = e->length;
	r->confidence = e->confidence;
	r->numberOfImages = 0;
	*result = r;
	return 0;
}
