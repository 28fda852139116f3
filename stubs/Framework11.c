/*
 * Stand-in for Framework11.dll, the native PDF print engine behind the Welvitor virtual printer.
 * The real engine can't be had here and is not rebuilt: this plain stand-in exports only the
 * entries that the creator's jobs reach, so that the managed code runs end to end under Mono.
 * It answers from its input: Print reads the source file in steps, reporting progress, and
 * writes a blank one-page PDF beside it whose document info lists the options it received.
 * All entries are cdecl, take UTF-16 strings and return EngineState numbers.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <uchar.h>

enum { Success = 0, Fail = -1, BadData = -3 };
enum { CreationSuccess = 0, CreationNone = 3, CreationError = 4, CreationCanceled = 5, CreationNothingToPrint = 8 };
enum { VT_I4 = 3, VT_BSTR = 8, MAX_OPTIONS = 64 };

typedef int (*Progress)(int progress, int progressMax, int statusCode, const char16_t *statusText);
typedef struct { uint16_t vt, reserved[3]; union { int32_t lVal; const char16_t *bstrVal; int64_t pad[2]; } u; } Variant;
typedef struct { char name[128], value[512]; } Option;
typedef struct { char path[4096]; Progress progress; int result, optionCount; Option options[MAX_OPTIONS]; } Provider;

static void to_utf8(const char16_t *s, char *out, size_t size)
{
    size_t n = 0;
    for (; *s && n + 5 < size; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (c < 0x80) {
            out[n++] = c;
            continue;
        }
        if (c < 0x800) out[n++] = 0xC0 | c >> 6;
        else {
            if (c < 0x10000) out[n++] = 0xE0 | c >> 12;
            else out[n++] = 0xF0 | c >> 18, out[n++] = 0x80 | (c >> 12 & 63);
            out[n++] = 0x80 | (c >> 6 & 63);
        }
        out[n++] = 0x80 | (c & 63);
    }
    out[n] = 0;
}

static int keep_option(Provider *p, const char *name, const char *value)
{
    int i = 0;
    while (i < p->optionCount && strcmp(p->options[i].name, name)) i++;
    if (i == MAX_OPTIONS) return BadData;
    if (i == p->optionCount) p->optionCount++;
    snprintf(p->options[i].name, sizeof p->options[i].name, "%s", name);
    snprintf(p->options[i].value, sizeof p->options[i].value, "%s", value);
    return Success;
}

static int write_pdf(const Provider *p)
{
    char path[4100], *dot, *slash;
    long offsets[5];
    FILE *f;
    int i;
    strcpy(path, p->path);
    dot = strrchr(path, '.'), slash = strrchr(path, '/');
    strcpy(dot && (!slash || dot > slash) ? dot : path + strlen(path), ".pdf");
    if (!(f = fopen(path, "wb"))) return CreationError;
    fputs("%PDF-1.4\n", f);
    offsets[1] = ftell(f), fputs("1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n", f);
    offsets[2] = ftell(f), fputs("2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 >> endobj\n", f);
    offsets[3] = ftell(f), fputs("3 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >> endobj\n", f);
    offsets[4] = ftell(f), fputs("4 0 obj << /Producer (Framework11 stand-in)", f);
    for (i = 0; i < p->optionCount; i++) {
        const char *c;
        fputs(" /", f);
        for (c = p->options[i].name; *c; c++)
            fprintf(f, *c > ' ' && *c < 127 && !strchr("#()<>[]{}/%", *c) ? "%c" : "#%02X", (unsigned char)*c);
        fputs(" (", f);
        for (c = p->options[i].value; *c; c++)
            fprintf(f, strchr("()\\", *c) ? "\\%c" : "%c", *c);
        fputs(")", f);
    }
    fputs(" >> endobj\n", f);
    offsets[0] = ftell(f), fputs("xref\n0 5\n0000000000 65535 f \n", f);
    for (i = 1; i < 5; i++) fprintf(f, "%010ld 00000 n \n", offsets[i]);
    fprintf(f, "trailer << /Size 5 /Root 1 0 R /Info 4 0 R >>\nstartxref\n%ld\n%%%%EOF\n", offsets[0]);
    return fclose(f) ? CreationError : CreationSuccess;
}

int PDFCreatorSetTargetPrinter(const char16_t *name)
{
    return name && *name ? Success : BadData;
}

int PDFCreatorCreatePrintProvider(const char16_t *fileName, Provider **handle)
{
    Provider *p;
    FILE *f;
    if (!fileName || !handle || !(p = calloc(1, sizeof *p))) return BadData;
    to_utf8(fileName, p->path, sizeof p->path);
    if (!(f = fopen(p->path, "rb"))) return free(p), BadData;
    fclose(f);
    p->result = CreationNone;
    *handle = p;
    return Success;
}

int PDFCreatorSetOption(Provider *p, const char16_t *option, Variant value)
{
    char name[128], text[512];
    if (!p || !option) return BadData;
    if (value.vt == VT_I4) snprintf(text, sizeof text, "%d", value.u.lVal);
    else if (value.vt == VT_BSTR && value.u.bstrVal) to_utf8(value.u.bstrVal, text, sizeof text);
    else return BadData;
    to_utf8(option, name, sizeof name);
    return keep_option(p, name, text);
}

/* Each line "name=value" of the file is kept as an option. */
int PDFCreatorLoadOptionFile(Provider *p, const char16_t *fileName)
{
    char path[4096], line[640], *eq;
    int state = Success;
    FILE *f;
    if (!p || !fileName) return BadData;
    to_utf8(fileName, path, sizeof path);
    if (!(f = fopen(path, "r"))) return BadData;
    while (state == Success && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if ((eq = strchr(line, '='))) *eq = 0, state = keep_option(p, line, eq + 1);
    }
    fclose(f);
    return state;
}

int PDFCreatorSetProgressCallback(Provider *p, Progress progress)
{
    if (!p) return BadData;
    p->progress = progress;
    return Success;
}

int PDFCreatorPrint(Provider *p)
{
    char buffer[4096];
    long size, done = 0;
    size_t n;
    int canceled = 0;
    FILE *f;
    if (!p) return BadData;
    if (!(f = fopen(p->path, "rb"))) return p->result = CreationError, Fail;
    fseek(f, 0, SEEK_END), size = ftell(f), rewind(f);
    while (!canceled && (n = fread(buffer, 1, sizeof buffer, f)) > 0) {
        done += n;
        canceled = p->progress && !p->progress((int)done, (int)size, 0, u"Printing");
    }
    fclose(f);
    p->result = canceled ? CreationCanceled : done == 0 ? CreationNothingToPrint : write_pdf(p);
    return p->result == CreationSuccess ? Success : Fail;
}

int PDFCreatorGetCreationResult(Provider *p, int *result)
{
    if (!p || !result) return BadData;
    *result = p->result;
    return Success;
}

int PDFCreatorClosePrintProvider(Provider *p)
{
    if (!p) return BadData;
    free(p);
    return Success;
}
