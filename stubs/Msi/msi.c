/* Stand-in for Windows Installer (msi.dll) on Mono/Linux: the calls setup makes.
 * A package is a text file of Key=Value lines: ProductCode, ProductName, ProductVersion,
 * UpgradeCode, RebootRequired (1 or 0), Feature=<name> and Action=<name>. <description> (one
 * line each). MsiInstallProduct plays the actions to the external UI handler and records the
 * installed product in the file named by MSI_STAND_IN_DB (default
 * $HOME/.msi-stand-in/products); the product queries answer from that record. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <sys/stat.h>

typedef int (*ui_handler)(void *ctx, unsigned type, const char *msg);

#define MAXN 64
#define LEN 512
typedef struct {
    char code[LEN], name[LEN], version[LEN], upgrade[LEN], location[LEN], package[LEN], features[LEN * 2];
} product;
typedef struct {
    product p;
    int reboot, nfeatures, nactions;
    char feature[MAXN][LEN], action[MAXN][LEN];
} package;

static ui_handler g_handler;
static unsigned g_filter;
static void *g_ctx;
static char g_log[LEN];
static package *g_handles[16];
static int g_view_pos[16];

static const char *db_path(void)
{
    static char path[LEN];
    const char *env = getenv("MSI_STAND_IN_DB");
    if (env && *env)
        return env;
    snprintf(path, sizeof path, "%s/.msi-stand-in", getenv("HOME") ? getenv("HOME") : "/tmp");
    mkdir(path, 0755);
    strncat(path, "/products", sizeof path - strlen(path) - 1);
    return path;
}

static int load_db(product *list, int max)
{
    FILE *f = fopen(db_path(), "r");
    char line[LEN * 8];
    int n = 0;
    if (!f)
        return 0;
    while (n < max && fgets(line, sizeof line, f)) {
        product *p = &list[n];
        char *field[7] = { p->code, p->name, p->version, p->upgrade, p->location, p->package, p->features };
        char *s = line, *tab;
        int i;
        line[strcspn(line, "\n")] = 0;
        memset(p, 0, sizeof *p);
        for (i = 0; i < 7 && s; i++) {
            tab = strchr(s, '\t');
            if (tab)
                *tab = 0;
            strncpy(field[i], s, LEN - 1);
            s = tab ? tab + 1 : NULL;
        }
        if (p->code[0])
            n++;
    }
    fclose(f);
    return n;
}

static void save_db(product *list, int n)
{
    FILE *f = fopen(db_path(), "w");
    int i;
    if (!f)
        return;
    for (i = 0; i < n; i++)
        fprintf(f, "%s\t%s\t%s\t%s\t%s\t%s\t%s\n", list[i].code, list[i].name, list[i].version, list[i].upgrade,
                list[i].location, list[i].package, list[i].features);
    fclose(f);
}

static product *find(product *list, int n, const char *code)
{
    int i;
    for (i = 0; code && i < n; i++)
        if (strcmp(list[i].code, code) == 0)
            return &list[i];
    return NULL;
}

static package *load_package(const char *path)
{
    FILE *f = fopen(path, "r");
    char line[LEN];
    package *k;
    if (!f)
        return NULL;
    k = calloc(1, sizeof *k);
    while (fgets(line, sizeof line, f)) {
        char *eq = strchr(line, '='), *v;
        line[strcspn(line, "\r\n")] = 0;
        if (!eq)
            continue;
        *eq = 0;
        v = eq + 1;
        if (!strcmp(line, "ProductCode")) strncpy(k->p.code, v, LEN - 1);
        else if (!strcmp(line, "ProductName")) strncpy(k->p.name, v, LEN - 1);
        else if (!strcmp(line, "ProductVersion")) strncpy(k->p.version, v, LEN - 1);
        else if (!strcmp(line, "UpgradeCode")) strncpy(k->p.upgrade, v, LEN - 1);
        else if (!strcmp(line, "RebootRequired")) k->reboot = atoi(v);
        else if (!strcmp(line, "Feature") && k->nfeatures < MAXN) strncpy(k->feature[k->nfeatures++], v, LEN - 1);
        else if (!strcmp(line, "Action") && k->nactions < MAXN) strncpy(k->action[k->nactions++], v, LEN - 1);
    }
    fclose(f);
    realpath(path, k->p.package);
    return k;
}

/* Sends one message to the log and, when its kind is in the filter, to the UI handler. */
static int send(unsigned type, const char *msg)
{
    if (g_log[0]) {
        FILE *f = fopen(g_log, "a");
        if (f) {
            fprintf(f, "%08x: %s\n", type, msg);
            fclose(f);
        }
    }
    if (g_handler && (g_filter & (1u << (type >> 24))))
        return g_handler(g_ctx, type, msg);
    return 0;
}

/* The value of PROPERTY=value or PROPERTY="value" in a command line, or "". */
static void property(const char *cmd, const char *name, char *out)
{
    const char *s = cmd ? strstr(cmd, name) : NULL;
    size_t n;
    out[0] = 0;
    if (!s || s[strlen(name)] != '=')
        return;
    s += strlen(name) + 1;
    if (*s == '"') {
        s++;
        n = strcspn(s, "\"");
    } else {
        n = strcspn(s, " ");
    }
    if (n >= LEN)
        n = LEN - 1;
    memcpy(out, s, n);
    out[n] = 0;
}

unsigned MsiEnableLog(unsigned mode, const char *file, unsigned attributes)
{
    strncpy(g_log, file ? file : "", LEN - 1);
    return 0;
}

int MsiSetInternalUI(int level, void **hwnd)
{
    return 1;
}

ui_handler MsiSetExternalUI(ui_handler handler, unsigned filter, void *ctx)
{
    ui_handler old = g_handler;
    g_handler = handler;
    g_filter = filter;
    g_ctx = ctx;
    return old;
}

unsigned MsiInstallProduct(const char *path, const char *cmd)
{
    product list[MAXN];
    int n = load_db(list, MAXN - 1), i, total, remove;
    char msg[LEN * 3], value[LEN];
    package *k = load_package(path);
    unsigned ret = 0;
    if (!k)
        return 1619; /* ERROR_INSTALL_PACKAGE_OPEN_FAILED */
    if (!k->p.code[0]) {
        free(k);
        return 1620; /* ERROR_INSTALL_PACKAGE_INVALID */
    }
    property(cmd, "REMOVE", value);
    remove = strcmp(value, "ALL") == 0;
    property(cmd, "ADDLOCAL", k->p.features);
    if (!k->p.features[0] && !remove)
        for (i = 0; i < k->nfeatures; i++)
            snprintf(k->p.features + strlen(k->p.features), sizeof k->p.features - strlen(k->p.features), "%s%s", i ? "," : "", k->feature[i]);
    property(cmd, "INSTALLDIR", k->p.location);

    snprintf(msg, sizeof msg, "1: %s 2: %s", k->p.name, k->p.code);
    send(0x1A000000, msg); /* INSTALLSTART */
    /* Every feature asked for must be in the package. */
    for (char *f = strtok(strdup(k->p.features), ","); f && !remove; f = strtok(NULL, ",")) {
        int found = 0;
        for (i = 0; i < k->nfeatures; i++)
            found |= strcmp(k->feature[i], f) == 0;
        if (!found) {
            snprintf(msg, sizeof msg, "The feature %s is not in the package %s.", f, k->p.name);
            send(0x01000000, msg); /* ERROR */
            ret = 1603;
            break;
        }
    }
    total = k->nactions * 10;
    snprintf(msg, sizeof msg, "1: 0 2: %d 3: 0 4: 1", total);
    if (!ret)
        send(0x0A000000, msg); /* PROGRESS reset */
    for (i = 0; !ret && i < k->nactions; i++) {
        time_t t = time(NULL);
        struct tm *tm = localtime(&t);
        snprintf(msg, sizeof msg, "Action %02d:%02d:%02d: %s", tm->tm_hour, tm->tm_min, tm->tm_sec, k->action[i]);
        send(0x08000000, msg); /* ACTIONSTART */
        if (send(0x0A000000, "1: 2 2: 10 ") == 2) /* PROGRESS step; IDCANCEL cancels */
            ret = 1602;
    }
    if (!ret) {
        product *old = find(list, n, k->p.code);
        if (remove) {
            if (old)
                *old = list[--n];
        } else if (old) {
            *old = k->p;
        } else {
            list[n++] = k->p;
        }
        save_db(list, n);
        ret = (k->reboot && !remove) ? 3010 : 0;
    }
    snprintf(msg, sizeof msg, "1: %s 2: %s 3: %d", k->p.name, k->p.code, ret == 0 || ret == 3010);
    send(0x1B000000, msg); /* INSTALLEND */
    free(k);
    return ret;
}

static int new_handle(package *k)
{
    int i;
    for (i = 1; i < 16; i++)
        if (!g_handles[i]) {
            g_handles[i] = k;
            g_view_pos[i] = 0;
            return i;
        }
    return 0;
}

unsigned MsiOpenPackageEx(const char *path, int options, long *handle)
{
    package *k = load_package(path);
    if (!k)
        return 1619;
    *handle = new_handle(k);
    return 0;
}

long MsiGetActiveDatabase(long install)
{
    return (install > 0 && install < 16 && g_handles[install]) ? install + 16 : 0;
}

/* Only "SELECT * FROM InstallExecuteSequence" is known: one record per action. */
unsigned MsiDatabaseOpenView(long db, const char *query, long *view)
{
    if (db <= 16 || db >= 32 || !strstr(query, "InstallExecuteSequence"))
        return 1615; /* ERROR_BAD_QUERY_SYNTAX */
    *view = 32 + (db - 16);
    g_view_pos[db - 16] = 0;
    return 0;
}

unsigned MsiViewExecute(long view, long record)
{
    return (view > 32 && view < 48) ? 0 : 6;
}

unsigned MsiViewFetch(long view, long *record)
{
    int h = (int)(view - 32);
    if (h <= 0 || h >= 16 || !g_handles[h])
        return 6; /* ERROR_INVALID_HANDLE */
    if (g_view_pos[h] >= g_handles[h]->nactions)
        return 259; /* ERROR_NO_MORE_ITEMS */
    *record = 48 + g_view_pos[h]++;
    return 0;
}

unsigned MsiCloseHandle(long handle)
{
    if (handle > 0 && handle < 16 && g_handles[handle]) {
        free(g_handles[handle]);
        g_handles[handle] = NULL;
    }
    return 0;
}

/* 3 (INSTALLSTATE_LOCAL) installed, 2 (ABSENT) not chosen, -1 (UNKNOWN) product not installed. */
int MsiQueryFeatureState(const char *code, const char *feature)
{
    product list[MAXN];
    product *p = find(list, load_db(list, MAXN), code);
    char features[LEN * 2 + 2];
    char wanted[LEN + 2];
    if (!p)
        return -1;
    snprintf(features, sizeof features, ",%s,", p->features);
    snprintf(wanted, sizeof wanted, ",%s,", feature);
    return strstr(features, wanted) ? 3 : 2;
}

unsigned MsiEnumRelatedProducts(const char *upgrade, int reserved, unsigned index, char *buf)
{
    product list[MAXN];
    int n = load_db(list, MAXN), i;
    for (i = 0; i < n; i++)
        if (strcmp(list[i].upgrade, upgrade) == 0 && index-- == 0) {
            strcpy(buf, list[i].code);
            return 0;
        }
    return 259;
}

unsigned MsiGetProductInfo(const char *code, const char *prop, char *buf, unsigned *len)
{
    product list[MAXN];
    product *p = find(list, load_db(list, MAXN), code);
    const char *v;
    if (!p)
        return 1605; /* ERROR_UNKNOWN_PRODUCT */
    if (!strcmp(prop, "VersionString")) v = p->version;
    else if (!strcmp(prop, "InstalledProductName") || !strcmp(prop, "ProductName")) v = p->name;
    else if (!strcmp(prop, "InstallLocation")) v = p->location;
    else if (!strcmp(prop, "LocalPackage")) v = p->package;
    else return 1608; /* ERROR_UNKNOWN_PROPERTY */
    if (strlen(v) >= *len) {
        *len = strlen(v);
        return 234; /* ERROR_MORE_DATA */
    }
    strcpy(buf, v);
    *len = strlen(v);
    return 0;
}
