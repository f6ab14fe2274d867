/*
 * kernel32.c - stand-in for the Windows kernel32 profile (INI) functions
 * (GetPrivateProfileString, GetPrivateProfileInt, WritePrivateProfileString)
 * and GetShortPathName, for running Gallerex under Mono on Linux.
 * Mono maps "KERNEL32.DLL"/"kernel32.dll" to libkernel32.so via <dllmap>
 * in Gallerex.exe.config.  Strings arrive as UTF-8 char* (CharSet.Ansi).
 *
 * Build: cc -shared -fPIC -O2 -o libkernel32.so kernel32.c
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Read a whole file; NULL if it cannot be opened. */
static char *load(const char *file, size_t *len)
{
    FILE *f = file ? fopen(file, "rb") : NULL;
    char *buf = NULL;
    size_t n = 0, cap = 0, r;
    if (!f) return NULL;
    do {
        if (cap - n < 4096) {
            char *p = realloc(buf, cap = cap * 2 + 4096);
            if (!p) { free(buf); fclose(f); return NULL; }
            buf = p;
        }
        r = fread(buf + n, 1, cap - n, f);
        n += r;
    } while (r > 0);
    fclose(f);
    *len = n;
    return buf;
}

/* One line of the file: [start, next) is the whole line incl. terminator,
   [b, e) its trimmed content.  kind: 0 blank, 1 section, 2 key, 3 other. */
typedef struct { size_t start, next; const char *b, *e; int kind; } line_t;

static int next_line(const char *buf, size_t len, size_t *pos, line_t *l)
{
    size_t p = *pos;
    const char *b, *e;
    if (p >= len) return 0;
    l->start = p;
    while (p < len && buf[p] != '\n') p++;
    l->next = p < len ? p + 1 : p;
    b = buf + l->start; e = buf + p;
    if (l->start == 0 && len >= 3 && !memcmp(buf, "\xEF\xBB\xBF", 3)) b += 3;
    while (b < e && (*b == ' ' || *b == '\t')) b++;
    while (e > b && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r')) e--;
    l->kind = b == e ? 0 : *b == '[' ? 1 : *b == ';' ? 3 : memchr(b, '=', e - b) ? 2 : 3;
    if (l->kind == 1) {            /* section name between [ and ] */
        const char *c = memchr(b, ']', e - b);
        if (c) e = c;
        b++;
        while (b < e && (*b == ' ' || *b == '\t')) b++;
        while (e > b && (e[-1] == ' ' || e[-1] == '\t')) e--;
    }                              /* key line: [b, e) is "key = value" */
    l->b = b; l->e = e;
    *pos = l->next;
    return 1;
}

static int eqi(const char *b, const char *e, const char *s)
{
    return (size_t)(e - b) == strlen(s) && strncasecmp(b, s, e - b) == 0;
}

/* Split a key line into trimmed key [*kb,*ke) and value [*vb,*ve). */
static void split_key(const line_t *l, const char **kb, const char **ke,
                      const char **vb, const char **ve)
{
    const char *eq = memchr(l->b, '=', l->e - l->b);
    *kb = l->b; *ke = eq;
    while (*ke > *kb && ((*ke)[-1] == ' ' || (*ke)[-1] == '\t')) (*ke)--;
    *vb = eq + 1; *ve = l->e;
    while (*vb < *ve && (**vb == ' ' || **vb == '\t')) (*vb)++;
}

/* Copy one string, truncated to size-1 bytes (not splitting UTF-8). */
static unsigned int copy_out(char *out, unsigned int size, const char *s, size_t n)
{
    if (!out || size == 0) return 0;
    if (n > size - 1) {
        n = size - 1;
        while (n > 0 && ((unsigned char)s[n] & 0xC0) == 0x80) n--;
    }
    memcpy(out, s, n);
    out[n] = 0;
    return (unsigned int)n;
}

unsigned int GetPrivateProfileStringA(const char *app, const char *key,
    const char *def, char *out, unsigned int size, const char *file)
{
    size_t len = 0, pos = 0;
    char *buf = load(file, &len);
    line_t l;
    int in_sec = 0, found = 0;
    const char *kb, *ke, *vb = NULL, *ve = NULL;
    unsigned int ret;

    while (buf && app && key && !found && next_line(buf, len, &pos, &l)) {
        if (l.kind == 1) in_sec = eqi(l.b, l.e, app);
        else if (in_sec && l.kind == 2) {
            split_key(&l, &kb, &ke, &vb, &ve);
            found = eqi(kb, ke, key);
        }
    }
    if (found) {                   /* strip one pair of matching quotes */
        if (ve - vb >= 2 && (*vb == '"' || *vb == '\'') && ve[-1] == *vb) { vb++; ve--; }
    } else {                       /* default, trailing spaces removed */
        vb = def ? def : "";
        ve = vb + strlen(vb);
        while (ve > vb && ve[-1] == ' ') ve--;
    }
    ret = copy_out(out, size, vb, ve - vb);
    free(buf);
    return ret;
}

unsigned int GetPrivateProfileIntA(const char *app, const char *key,
    int def, const char *file)
{
    char v[64];
    if (!GetPrivateProfileStringA(app, key, "", v, sizeof v, file)) return (unsigned int)def;
    if ((v[0] == '0' && (v[1] == 'x' || v[1] == 'X')))
        return (unsigned int)strtol(v + 2, NULL, 16);
    return (unsigned int)strtol(v, NULL, 10);
}

/* app NULL: fail; key NULL: delete section; value NULL: delete key. */
unsigned int WritePrivateProfileStringA(const char *app, const char *key,
    const char *value, const char *file)
{
    size_t len = 0, pos = 0, cut_a, cut_b;
    size_t sec_start = 0, sec_end = 0, sec_last = 0, key_start = 0, key_next = 0;
    char *buf, *mid = NULL;
    const char *kb, *ke, *vb, *ve;
    int in_sec = 0, sec_found = 0, key_found = 0, ok;
    line_t l;
    FILE *f;

    if (!app || !file) return 0;
    buf = load(file, &len);
    while (buf && next_line(buf, len, &pos, &l)) {
        if (l.kind == 1) {
            in_sec = 0;
            if (!sec_found && eqi(l.b, l.e, app)) {
                in_sec = sec_found = 1;
                sec_start = l.start; sec_last = sec_end = l.next;
            }
        } else if (in_sec) {
            sec_end = l.next;
            if (l.kind != 0) sec_last = l.next;
            if (l.kind == 2 && key && !key_found) {
                split_key(&l, &kb, &ke, &vb, &ve);
                if (eqi(kb, ke, key)) { key_found = 1; key_start = l.start; key_next = l.next; }
            }
        }
    }

    if (!key || !value) {          /* deletions */
        if (!key && sec_found) { cut_a = sec_start; cut_b = sec_end; }
        else if (key && key_found) { cut_a = key_start; cut_b = key_next; }
        else { free(buf); return 1; }
    } else {
        size_t need = strlen(app) + strlen(key) + strlen(value) + 16;
        const char *nl = "";
        if (!(mid = malloc(need))) { free(buf); return 0; }
        if (key_found) { cut_a = key_start; cut_b = key_next; }
        else cut_a = cut_b = sec_found ? sec_last : len;
        if (!key_found && cut_a > 0 && buf[cut_a - 1] != '\n') nl = "\r\n";
        if (sec_found) sprintf(mid, "%s%s=%s\r\n", nl, key, value);
        else sprintf(mid, "%s[%s]\r\n%s=%s\r\n", nl, app, key, value);
    }

    f = fopen(file, "wb");
    if (!f) { free(buf); free(mid); return 0; }
    ok = fwrite(buf ? buf : "", 1, cut_a, f) == cut_a;
    if (mid) ok &= fputs(mid, f) >= 0;
    ok &= fwrite(buf ? buf + cut_b : "", 1, len - cut_b, f) == len - cut_b;
    ok &= fclose(f) == 0;
    free(buf); free(mid);
    return ok;
}

/* Linux has no 8.3 names: copy the long path.  Returns its length, or the
   required buffer size (incl. NUL) if the buffer is too small. */
unsigned int GetShortPathNameA(const char *path, char *out, unsigned int size)
{
    size_t n = path ? strlen(path) : 0;
    if (!path) return 0;
    if (!out || n + 1 > size) return (unsigned int)(n + 1);
    memcpy(out, path, n + 1);
    return (unsigned int)n;
}

/* Undecorated names (Mono tries the exact name first, then with "A"). */
unsigned int GetPrivateProfileString(const char *a, const char *k, const char *d,
    char *o, unsigned int s, const char *f) { return GetPrivateProfileStringA(a, k, d, o, s, f); }
unsigned int GetPrivateProfileInt(const char *a, const char *k, int d, const char *f)
    { return GetPrivateProfileIntA(a, k, d, f); }
unsigned int WritePrivateProfileString(const char *a, const char *k, const char *v, const char *f)
    { return WritePrivateProfileStringA(a, k, v, f); }
unsigned int GetShortPathName(const char *p, char *o, unsigned int s)
    { return GetShortPathNameA(p, o, s); }
