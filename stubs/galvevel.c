/*
 * galvevel.c - a stand-in for the maker's native libGalveVel.dll, which drives real Ixmeren
 * devices and can't be had here. It keeps simulated devices in memory, written from the
 * SDK's callers (SdkNative.cs) and structs alone: each call gives back what the devices'
 * lines (GalveVelStub_Run, the GALVEVEL_DEVICES file) and earlier calls left. No driver.
 */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdarg.h>
#include <stdbool.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define VERSION "galvevel-stand-in 1.0.0"
#define MAXDEV 64
#define MAXARG 64

enum { Return_OK, Device_Unknown, Not_Supported = 3, Return_ParameterFail, No_Information = 6,
       NetworkRequest_Fail, No_FactorySupported = 10, FileWrite_Fail = 13, File_Not_Accessible = 15,
       Firmware_UpToDate, Firmware_Available, Return_Async, Device_NotConnected = 21,
       Preset_Count_Limit = 29, Preset_Not_Exist };

/* name -> text, the state of a device, a setting, a firmware or a Bluetooth device */
struct table { int n; char **k, **v; };
struct list { int n; struct table *t; };

struct device {
    unsigned short id;
    struct table desc, state;
    struct list settings, firmware, bt, mmi;
};

typedef struct {
    unsigned short DeviceId, ProductId, VendorId;
    char *DeviceName, *UsbDevicePath, *ParentInstanceId;
    int ErrorStatus;
    bool IsDongleDevice;
    char *DongleName, *VariantType, *SerialNumber;
    bool IsInFirmwareUpdateMode;
    int DeviceConnectionType;
    unsigned int ConnectionId;
    unsigned short ParentDeviceId;
} Ixmeren_DeviceInfo;

typedef struct { bool BlockAllNetworkAccess; char *BaseUrlCapabilities, *BaseUrlFw, *Proxy; } ConfigParamsCloud;
typedef struct { ConfigParamsCloud *CloudConfigParams; char *Reserved; } ConfigParams;

typedef void (*FirstScanFunc)(void);
typedef void (*AttachedFunc)(Ixmeren_DeviceInfo info);
typedef void (*IdFunc)(unsigned short id);
typedef void (*RawFunc)(unsigned short id, unsigned short page, unsigned short usage, bool value);
typedef void (*TranslatedFunc)(unsigned short id, int input, bool value);
typedef void (*TranslatedCidFunc)(unsigned short id, int cid, int input, bool value);
typedef void (*IdIntFunc)(unsigned short id, int value);
typedef void (*PairingFunc)(unsigned short id, void *list);
typedef void (*LogFunc)(unsigned short id, int type, bool success);
typedef void (*FirmwareFunc)(unsigned short id, int type, int status, unsigned short percentage);
typedef void (*MmiFunc)(unsigned short id, int type, int action);
typedef void (*BatteryFunc)(unsigned short id, int level, bool charging, bool low);
typedef void (*FocusFunc)(bool focus);
typedef void (*CallActionFunc)(unsigned short id, int cid, int action);
typedef void (*DialFunc)(unsigned short id, int cid, char *number);

static struct {
    FirstScanFunc firstscan;
    AttachedFunc attached;
    IdFunc removed, cameraready, synccontact;
    RawFunc raw;
    TranslatedFunc translated;
    TranslatedCidFunc translatedcid;
    IdIntFunc busylight, tracking;
    PairingFunc pairing;
    LogFunc log;
    FirmwareFunc firmware;
    MmiFunc mmi;
    BatteryFunc battery;
    FocusFunc focus;
    CallActionFunc callaction;
    DialFunc dial;
} cb;

static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static struct device *devs[MAXDEV];
static struct device lib;           /* id 0: the library's own entries */
static int scanned, generation;

#define LOCK pthread_mutex_lock(&lock)
#define UNLOCK pthread_mutex_unlock(&lock)

/* ---- tables ---- */

static char *copy(const char *s) { return s ? strdup(s) : NULL; }

static const char *get(struct table *t, const char *k)
{
    for (int i = 0; i < t->n; i++)
        if (!strcmp(t->k[i], k))
            return t->v[i];
    return NULL;
}

static int geti(struct table *t, const char *k, int def)
{
    const char *v = get(t, k);
    return v ? atoi(v) : def;
}

/* a NULL value removes the entry */
static void put(struct table *t, const char *k, const char *v)
{
    for (int i = 0; i < t->n; i++)
        if (!strcmp(t->k[i], k)) {
            free(t->v[i]);
            if (v) {
                t->v[i] = strdup(v);
                return;
            }
            free(t->k[i]);
            t->n--;
            t->k[i] = t->k[t->n];
            t->v[i] = t->v[t->n];
            return;
        }
    if (!v)
        return;
    t->k = realloc(t->k, (t->n + 1) * sizeof(char *));
    t->v = realloc(t->v, (t->n + 1) * sizeof(char *));
    t->k[t->n] = strdup(k);
    t->v[t->n++] = strdup(v);
}

static void putf(struct table *t, const char *k, const char *fmt, ...)
{
    char buf[1024];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(buf, sizeof buf, fmt, ap);
    va_end(ap);
    put(t, k, buf);
}

static void clear(struct table *t)
{
    for (int i = 0; i < t->n; i++) {
        free(t->k[i]);
        free(t->v[i]);
    }
    free(t->k);
    free(t->v);
    memset(t, 0, sizeof *t);
}

static struct table *add(struct list *l)
{
    l->t = realloc(l->t, (l->n + 1) * sizeof(struct table));
    memset(&l->t[l->n], 0, sizeof(struct table));
    return &l->t[l->n++];
}

static void clearlist(struct list *l)
{
    for (int i = 0; i < l->n; i++)
        clear(&l->t[i]);
    free(l->t);
    memset(l, 0, sizeof *l);
}

/* key=value words into a table */
static void keys(struct table *t, int argc, char **argv)
{
    for (int i = 0; i < argc; i++) {
        char *eq = strchr(argv[i], '=');
        if (eq) {
            *eq = 0;
            put(t, argv[i], eq + 1);
            *eq = '=';
        }
    }
}

/* ---- devices ---- */

static struct device *find(unsigned short id)
{
    for (int i = 0; i < MAXDEV; i++)
        if (devs[i] && devs[i]->id == id)
            return devs[i];
    return NULL;
}

static bool feature(struct device *d, int fea)
{
    const char *f = get(&d->state, "features");
    char buf[1024];
    if (!f)
        return false;
    snprintf(buf, sizeof buf, "%s", f);
    for (char *s = strtok(buf, ","); s; s = strtok(NULL, ","))
        if (atoi(s) == fea)
            return true;
    return false;
}

static void info(struct device *d, Ixmeren_DeviceInfo *i)
{
    struct table *t = &d->state;
    memset(i, 0, sizeof *i);
    i->DeviceId = d->id;
    i->ProductId = geti(t, "pid", 0);
    i->VendorId = geti(t, "vid", 0);
    i->DeviceName = copy(get(t, "name"));
    i->UsbDevicePath = copy(get(t, "usbpath"));
    i->ParentInstanceId = copy(get(t, "parent"));
    i->ErrorStatus = geti(t, "error", 0);
    i->IsDongleDevice = get(t, "dongle") != NULL;
    i->DongleName = copy(get(t, "dongle"));
    i->VariantType = copy(get(t, "variant"));
    i->SerialNumber = copy(get(t, "serial"));
    i->IsInFirmwareUpdateMode = geti(t, "update", 0) == 1;
    i->DeviceConnectionType = geti(t, "bt", 0) == 1;
}

static void report(struct device *d)
{
    Ixmeren_DeviceInfo i;
    if (!cb.attached)
        return;
    info(d, &i);
    cb.attached(i);
}

/* ---- the device side ---- */

static int split(char *s, char **argv, int max)
{
    int n = 0;
    while (n < max) {
        while (*s == ' ' || *s == '\t' || *s == '\r' || *s == '\n')
            s++;
        if (!*s)
            break;
        argv[n++] = s;
        if (n == max)
            break;
        while (*s && *s != ' ' && *s != '\t' && *s != '\r' && *s != '\n')
            s++;
        if (*s)
            *s++ = 0;
    }
    return n;
}

static int run(char *line)
{
    char *argv[MAXARG];
    int argc = split(line, argv, MAXARG);
    if (argc == 0 || argv[0][0] == '#')
        return 0;
    const char *cmd = argv[0];
    if (argc < 2)
        return -1;
    struct device *d = find(atoi(argv[1]));
    if (!strcmp(cmd, "attach")) {
        if (!d) {
            for (int i = 0; i < MAXDEV && !d; i++)
                if (!devs[i])
                    d = devs[i] = calloc(1, sizeof *d);
            if (!d)
                return -1;
            d->id = atoi(argv[1]);
        }
        keys(&d->desc, argc - 2, argv + 2);
        keys(&d->state, argc - 2, argv + 2);
        if (scanned)
            report(d);
        return 0;
    }
    if (!d)
        return -1;
    if (!strcmp(cmd, "detach")) {
        for (int i = 0; i < MAXDEV; i++)
            if (devs[i] == d)
                devs[i] = NULL;
        clear(&d->desc);
        clear(&d->state);
        clearlist(&d->settings);
        clearlist(&d->firmware);
        clearlist(&d->bt);
        clearlist(&d->mmi);
        if (scanned && cb.removed)
            cb.removed(d->id);
        free(d);
        return 0;
    }
    if (!strcmp(cmd, "button") && argc >= 6) {
        bool value = atoi(argv[5]) != 0;
        if (cb.raw)
            cb.raw(d->id, atoi(argv[2]), atoi(argv[3]), value);
        if (cb.translated)
            cb.translated(d->id, atoi(argv[4]), value);
        if (argc >= 7 && cb.translatedcid)
            cb.translatedcid(d->id, atoi(argv[6]), atoi(argv[4]), value);
        return 0;
    }
    return -1;
}

int GalveVelStub_Run(const char *line)
{
    char *buf = strdup(line);
    LOCK;
    int r = run(buf);
    UNLOCK;
    free(buf);
    return r;
}

const char *GalveVelStub_Get(unsigned short id, const char *name)
{
    LOCK;
    struct device *d = id ? find(id) : &lib;
    const char *v = d ? get(&d->state, name) : NULL;
    UNLOCK;
    return v;
}

/* ---- basic APIs ---- */

int Ixmeren_GetVersion(char *version, int count)
{
    snprintf(version, count, "%s", VERSION);
    return Return_OK;
}

void Ixmeren_SetAppID(const char *appId)
{
    LOCK;
    put(&lib.state, "appid", appId);
    UNLOCK;
}

static void *scan(void *arg)
{
    usleep(200 * 1000);
    LOCK;
    if ((long)arg == generation) {
        scanned = 1;
        for (int i = 0; i < MAXDEV; i++)
            if (devs[i])
                report(devs[i]);
        if (cb.firstscan)
            cb.firstscan();
    }
    UNLOCK;
    return NULL;
}

static void load(const char *path)
{
    char line[1024];
    FILE *f = fopen(path, "r");
    if (!f)
        return;
    while (fgets(line, sizeof line, f))
        run(line);
    fclose(f);
}

bool Ixmeren_Initialize(FirstScanFunc firstscan, AttachedFunc attached, IdFunc removed,
                        RawFunc raw, TranslatedFunc translated, ConfigParams *config)
{
    pthread_t thread;
    LOCK;
    memset(&cb, 0, sizeof cb);
    cb.firstscan = firstscan;
    cb.attached = attached;
    cb.removed = removed;
    cb.raw = raw;
    cb.translated = translated;
    ConfigParamsCloud *cloud = config ? config->CloudConfigParams : NULL;
    put(&lib.state, "blocknetwork", cloud && cloud->BlockAllNetworkAccess ? "1" : "0");
    put(&lib.state, "capabilitiesurl", cloud ? cloud->BaseUrlCapabilities : NULL);
    put(&lib.state, "firmwareurl", cloud ? cloud->BaseUrlFw : NULL);
    put(&lib.state, "proxy", cloud ? cloud->Proxy : NULL);
    put(&lib.state, "reserved", config ? config->Reserved : NULL);
    if (getenv("GALVEVEL_DEVICES"))
        load(getenv("GALVEVEL_DEVICES"));
    scanned = 0;
    pthread_create(&thread, NULL, scan, (void *)(long)++generation);
    pthread_detach(thread);
    UNLOCK;
    return true;
}

bool Ixmeren_Uninitialize(void)
{
    LOCK;
    memset(&cb, 0, sizeof cb);
    generation++;
    UNLOCK;
    return true;
}

#define REGISTER(name, field, type) \
    void name(type f) { LOCK; cb.field = f; UNLOCK; }
REGISTER(Ixmeren_RegisterBusylightEvent, busylight, IdIntFunc)
REGISTER(Ixmeren_RegisterPairingListCallback, pairing, PairingFunc)
REGISTER(Ixmeren_RegisterLogProgressCallBack, log, LogFunc)
REGISTER(Ixmeren_RegisterFirmwareProgressCallBack, firmware, FirmwareFunc)
REGISTER(Ixmeren_RegisterRemoteMmiCallback, mmi, MmiFunc)
REGISTER(Ixmeren_RegisterBatteryStatusUpdateCallback, battery, BatteryFunc)
REGISTER(Ixmeren_RegisterFocusChangeCallback, focus, FocusFunc)
REGISTER(Ixmeren_RegisterCameraReadyCallBack, cameraready, IdFunc)
REGISTER(Ixmeren_RegisterCameraSmartTrackingOptCallBack, tracking, IdIntFunc)
REGISTER(Ixmeren_RegisterCallAction, callaction, CallActionFunc)
REGISTER(Ixmeren_RegisterDialNumChanged, dial, DialFunc)
REGISTER(Ixmeren_RegButtonInDataTranslatedWithCid, translatedcid, TranslatedCidFunc)
REGISTER(Ixmeren_RegisterSyncContactCallBack, synccontact, IdFunc)

/* ---- device information ---- */

void Ixmeren_GetAttachedIxmerenDevices(int *count, Ixmeren_DeviceInfo *list)
{
    int n = 0;
    LOCK;
    for (int i = 0; i < MAXDEV && n < *count; i++)
        if (devs[i])
            info(devs[i], &list[n++]);
    *count = n;
    UNLOCK;
}

int Ixmeren_GetAttachedIxmerenDeviceNumber(void)
{
    int n = 0;
    LOCK;
    for (int i = 0; i < MAXDEV; i++)
        n += devs[i] != NULL;
    UNLOCK;
    return n;
}

void Ixmeren_FreeDeviceInfo(Ixmeren_DeviceInfo i)
{
    free(i.DeviceName);
    free(i.UsbDevicePath);
    free(i.ParentInstanceId);
    free(i.DongleName);
    free(i.VariantType);
    free(i.SerialNumber);
}

bool Ixmeren_IsDeviceAttached(unsigned short id)
{
    LOCK;
    bool r = find(id) != NULL;
    UNLOCK;
    return r;
}

int Ixmeren_GetFirmwareVersion(unsigned short id, char *version, int count)
{
    int r = Device_Unknown;
    LOCK;
    struct device *d = find(id);
    if (d) {
        const char *fw = get(&d->state, "fw");
        r = fw ? Return_OK : No_Information;
        if (fw)
            snprintf(version, count, "%s", fw);
    }
    UNLOCK;
    return r;
}

bool Ixmeren_IsFeatureSupported(unsigned short id, int fea)
{
    LOCK;
    struct device *d = find(id);
    bool r = d && feature(d, fea);
    UNLOCK;
    return r;
}

int *Ixmeren_GetSupportedFeatures(unsigned short id, int *count)
{
    int *list = NULL;
    char buf[1024];
    *count = 0;
    LOCK;
    struct device *d = find(id);
    const char *f = d ? get(&d->state, "features") : NULL;
    if (f && *f) {
        snprintf(buf, sizeof buf, "%s", f);
        list = malloc(sizeof(int) * (strlen(buf) / 2 + 1));
        for (char *s = strtok(buf, ","); s; s = strtok(NULL, ","))
            list[(*count)++] = atoi(s);
    }
    UNLOCK;
    return list;
}

void Ixmeren_FreeSupportedFeatures(int *features) { free(features); }

void Ixmeren_FreeString(char *s) { free(s); }

static char *entry(unsigned short id, const char *name)
{
    LOCK;
    struct device *d = find(id);
    char *r = d ? copy(get(&d->state, name)) : NULL;
    UNLOCK;
    return r;
}

char *Ixmeren_GetDeviceImagePath(unsigned short id) { return entry(id, "image"); }
char *Ixmeren_GetRegionVersion(unsigned short id) { return entry(id, "region"); }
char *Ixmeren_GetSupportUrl(unsigned short id) { return entry(id, "url"); }

void Ixmeren_SetStdHidEventsFromIxmerenDevices(bool enabled)
{
    LOCK;
    put(&lib.state, "stdhid", enabled ? "1" : "0");
    UNLOCK;
}

bool Ixmeren_IsStdHidEventsFromIxmerenDevicesEnabled(void)
{
    LOCK;
    bool r = geti(&lib.state, "stdhid", 0) == 1;
    UNLOCK;
    return r;
}
