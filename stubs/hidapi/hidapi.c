/*
 * Stand-in for hidapi.dll: these machines have no logger and no USB HID device. It exports the
 * hid_* functions that HIDAPI.cs declares and the program calls, and plays the loggers described
 * by the text files (*.txt) in the folder named by ZALROREX_LOGGERS; with the variable unset no
 * logger is connected. Two protocol families are played: PEXO-20 (report ID 3, D-commands) and
 * PEXO-48 (report ID 2). Every reply is computed from the logger's state in the layout that
 * GlobalFunction decodes, and a write changes the state until hid_exit.
 */
#define _DEFAULT_SOURCE
#include <dirent.h>
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

struct hid_device_info {
    char *path;
    unsigned short vendor_id;
    unsigned short product_id;
    uint16_t *serial_number;
    unsigned short release_number;
    uint16_t *manufacturer_string;
    uint16_t *product_string;
    unsigned short usage_page;
    unsigned short usage;
    int interface_number;
    struct hid_device_info *next;
};

typedef struct {
    char path[300];
    char product[32];
    char serial[16];
    char description[21];
    char timezone[41];
    char status[16];
    int fw_major, fw_minor;
    int fahrenheit, multiple_use, run_mode;
    struct tm setting, start, stop;
    int interval;               /* seconds */
    int delay;                  /* minutes */
    int duration_days, duration_hours;
    int has_alarm[2];
    double low[2], high[2];
    int quarantine;
    unsigned char offset[3];    /* sign-magnitude bytes: PEXO-20 C and F; PEXO-48 ambient, probe, range */
    int rh_a, rh_b;             /* PEXO-20 humidity calibration */
    unsigned char memory[256];  /* PEXO-20 bytes written by the serial command */
    int count;
    double *readings[2];
    int cursor;                 /* next reading sent by the PEXO-20 data stream */
    unsigned char reply[64];
    int reply_len;
} logger;

static logger *loggers;
static int logger_count = -1;

static int is_pexo20(const logger *l) { return strcmp(l->product, "PEXO-20") == 0; }

static void parse_time(const char *v, struct tm *t)
{
    memset(t, 0, sizeof *t);
    sscanf(v, "%d-%d-%d %d:%d:%d", &t->tm_year, &t->tm_mon, &t->tm_mday, &t->tm_hour, &t->tm_min, &t->tm_sec);
}

static void parse_readings(logger *l, int ch, char *v)
{
    int n = 0, cap = 64;
    double *r = malloc(cap * sizeof *r);
    for (char *tok = strtok(v, " \t"); tok; tok = strtok(NULL, " \t")) {
        if (n == cap)
            r = realloc(r, (cap *= 2) * sizeof *r);
        r[n++] = atof(tok);
    }
    l->readings[ch] = r;
    if (ch == 0 || n < l->count)
        l->count = n;
}

static void load_logger(logger *l, const char *file)
{
    FILE *f = fopen(file, "r");
    char line[65536];
    memset(l, 0, sizeof *l);
    snprintf(l->path, sizeof l->path, "%s", file);
    l->rh_a = 1000;
    memset(l->offset, 255, sizeof l->offset);
    if (!f)
        return;
    while (fgets(line, sizeof line, f)) {
        char *eq = strchr(line, '='), *v;
        if (line[0] == '#' || !eq)
            continue;
        *eq = 0;
        v = eq + 1;
        v[strcspn(v, "\r\n")] = 0;
        if (!strcmp(line, "product")) snprintf(l->product, sizeof l->product, "%s", v);
        else if (!strcmp(line, "serial")) snprintf(l->serial, sizeof l->serial, "%s", v);
        else if (!strcmp(line, "description")) snprintf(l->description, sizeof l->description, "%s", v);
        else if (!strcmp(line, "timezone")) snprintf(l->timezone, sizeof l->timezone, "%s", v);
        else if (!strcmp(line, "status")) snprintf(l->status, sizeof l->status, "%s", v);
        else if (!strcmp(line, "firmware")) sscanf(v, "%d.%d", &l->fw_major, &l->fw_minor);
        else if (!strcmp(line, "unit")) l->fahrenheit = !strcmp(v, "Fahrenheit");
        else if (!strcmp(line, "usage")) l->multiple_use = !strcmp(v, "multiple");
        else if (!strcmp(line, "runmode")) l->run_mode = atoi(v);
        else if (!strcmp(line, "setting")) parse_time(v, &l->setting);
        else if (!strcmp(line, "start")) parse_time(v, &l->start);
        else if (!strcmp(line, "stop")) parse_time(v, &l->stop);
        else if (!strcmp(line, "interval")) l->interval = atoi(v);
        else if (!strcmp(line, "delay")) l->delay = atoi(v);
        else if (!strcmp(line, "duration")) sscanf(v, "%d %d", &l->duration_days, &l->duration_hours);
        else if (!strcmp(line, "alarm1") || !strcmp(line, "alarm2")) {
            int ch = line[5] - '1';
            l->has_alarm[ch] = sscanf(v, "%lf %lf", &l->low[ch], &l->high[ch]) == 2;
        }
        else if (!strcmp(line, "quarantine")) l->quarantine = atoi(v);
        else if (!strcmp(line, "offsets")) {
            int o[3] = { 255, 255, 255 };
            sscanf(v, "%d %d %d", &o[0], &o[1], &o[2]);
            for (int i = 0; i < 3; i++)
                l->offset[i] = (unsigned char)o[i];
        }
        else if (!strcmp(line, "rhcal")) sscanf(v, "%d %d", &l->rh_a, &l->rh_b);
        else if (!strcmp(line, "readings1")) parse_readings(l, 0, v);
        else if (!strcmp(line, "readings2")) parse_readings(l, 1, v);
    }
    fclose(f);
}

static int by_name(const void *a, const void *b)
{
    return strcmp(*(char *const *)a, *(char *const *)b);
}

int hid_init(void)
{
    const char *dir = getenv("ZALROREX_LOGGERS");
    DIR *d;
    struct dirent *e;
    char *names[64];
    int n = 0;
    if (logger_count >= 0)
        return 0;
    logger_count = 0;
    if (!dir || !(d = opendir(dir)))
        return 0;
    while ((e = readdir(d)) && n < 64) {
        size_t len = strlen(e->d_name);
        if (len > 4 && !strcmp(e->d_name + len - 4, ".txt"))
            names[n++] = strdup(e->d_name);
    }
    closedir(d);
    qsort(names, n, sizeof *names, by_name);
    loggers = calloc(n ? n : 1, sizeof *loggers);
    for (int i = 0; i < n; i++) {
        char file[300];
        snprintf(file, sizeof file, "%s/%s", dir, names[i]);
        load_logger(&loggers[logger_count++], file);
        free(names[i]);
    }
    return 0;
}

int hid_exit(void)
{
    for (int i = 0; i < logger_count; i++) {
        free(loggers[i].readings[0]);
        free(loggers[i].readings[1]);
    }
    free(loggers);
    loggers = NULL;
    logger_count = -1;
    return 0;
}

static uint16_t *utf16(const char *s)
{
    size_t n = strlen(s);
    uint16_t *w = calloc(n + 1, sizeof *w);
    for (size_t i = 0; i < n; i++)
        w[i] = (unsigned char)s[i];
    return w;
}

struct hid_device_info *hid_enumerate(unsigned short vendor_id, unsigned short product_id)
{
    struct hid_device_info *head = NULL, **tail = &head;
    hid_init();
    for (int i = 0; i < logger_count; i++) {
        struct hid_device_info *info = calloc(1, sizeof *info);
        info->path = strdup(loggers[i].path);
        info->serial_number = utf16(loggers[i].serial);
        info->manufacturer_string = utf16("");
        info->product_string = utf16(loggers[i].product);
        *tail = info;
        tail = &info->next;
    }
    return head;
}

void hid_free_enumeration(struct hid_device_info *devs)
{
    while (devs) {
        struct hid_device_info *next = devs->next;
        free(devs->path);
        free(devs->serial_number);
        free(devs->manufacturer_string);
        free(devs->product_string);
        free(devs);
        devs = next;
    }
}

void *hid_open_path(const char *path)
{
    hid_init();
    for (int i = 0; i < logger_count; i++)
        if (path && !strcmp(loggers[i].path, path)) {
            loggers[i].reply_len = 0;
            return &loggers[i];
        }
    return NULL;
}

void hid_close(void *dev)
{
    if (dev)
        ((logger *)dev)->reply_len = 0;
}

int hid_get_product_string(void *dev, uint16_t *string, int maxlen)
{
    const char *p = ((logger *)dev)->product;
    int i = 0;
    for (; p[i] && i < maxlen - 1; i++)
        string[i] = (unsigned char)p[i];
    string[i] = 0;
    return 0;
}

/* ---- replies ---- */

static void put_text(logger *l, const char *text)
{
    l->reply[0] = is_pexo20(l) ? 3 : 2;
    memset(l->reply + 1, 0, sizeof l->reply - 1);
    memcpy(l->reply + 1, text, strlen(text));
    l->reply_len = sizeof l->reply;
}

/* A value in the 15-bit form that convertTemFrom15bit decodes: negatives count down from 32768. */
static unsigned word15(double value, int scale)
{
    long v = lround(value * scale);
    return (unsigned)(v < 0 ? v + 32768 : v) & 0xFFFF;
}

static void put16(unsigned char *p, unsigned v)
{
    p[0] = v & 0xFF;
    p[1] = (v >> 8) & 0xFF;
}

static void put_time(unsigned char *p, const struct tm *t)
{
    p[0] = t->tm_sec; p[1] = t->tm_min; p[2] = t->tm_hour;
    p[3] = t->tm_mday; p[4] = t->tm_mon; p[5] = t->tm_year % 100;
}

static double seconds_of(const struct tm *t)
{
    struct tm c = *t;
    c.tm_year -= 1900;
    c.tm_mon -= 1;
    c.tm_isdst = 0;
    return (double)timegm(&c);
}

/* Days, hours, minutes and seconds as sec, min, hour, day low, day high. */
static void put_span(unsigned char *p, long s)
{
    long days = s / 86400;
    p[0] = s % 60; p[1] = s / 60 % 60; p[2] = s / 3600 % 24;
    p[3] = days & 0xFF; p[4] = (days >> 8) & 0xFF;
}

/* Time spent outside the alarm limits of a channel, in all and below the low limit. */
static void alarm_time(const logger *l, int ch, long *total, long *below)
{
    *total = *below = 0;
    if (!l->has_alarm[ch] || !l->readings[ch])
        return;
    for (int i = 0; i < l->count; i++) {
        if (l->readings[ch][i] < l->low[ch])
            *below += l->interval;
        if (l->readings[ch][i] < l->low[ch] || l->readings[ch][i] > l->high[ch])
            *total += l->interval;
    }
}

/* Serial "A261200345": a letter, two two-digit numbers and a five-digit number. */
static void put_serial(unsigned char *letter, unsigned char *first, unsigned char *second, unsigned char *number, const char *s)
{
    long n = 0;
    *letter = s[0];
    *first = (s[1] - '0') * 10 + (s[2] - '0');
    *second = (s[3] - '0') * 10 + (s[4] - '0');
    sscanf(s + 5, "%ld", &n);
    number[0] = n & 0xFF; number[1] = (n >> 8) & 0xFF; number[2] = (n >> 16) & 0xFF;
}

/* The 110 bytes that the PEXO-20 sends with D5 (0..59) and D4 (60..109). */
static void pexo20_info(const logger *l, unsigned char *d)
{
    long total, below;
    memset(d, 0, 110);
    d[1] = l->multiple_use ? 0x63 : 0;
    d[2] = l->fahrenheit ? 0xaf : 0xac;
    put16(d + 4, l->has_alarm[0] ? word15(l->high[0], 100) : 16000);
    put16(d + 6, l->has_alarm[0] ? word15(l->low[0], 100) : 16000);
    put16(d + 8, l->has_alarm[1] ? word15(l->high[1], 10) : 1600);
    put16(d + 10, l->has_alarm[1] ? word15(l->low[1], 10) : 1600);
    put_time(d + 14, &l->setting);
    memcpy(d + 20, l->timezone, strlen(l->timezone) < 16 ? strlen(l->timezone) : 16);
    d[36] = l->delay / 1440; d[37] = l->delay / 60 % 24; d[38] = l->delay % 60;
    d[39] = l->run_mode;
    memcpy(d + 40, l->description, strlen(l->description));
    put_time(d + 60, &l->start);
    put_time(d + 66, &l->stop);
    if (l->start.tm_year)
        put_span(d + 72, (long)(seconds_of(&l->stop) - seconds_of(&l->start)) - l->delay * 60L);
    alarm_time(l, 0, &total, &below);
    put_span(d + 77, total);
    put_span(d + 82, below);
    put_serial(d + 93, d + 89, d + 88, d + 90, l->serial);
    d[94] = l->fw_major; d[95] = l->fw_minor;
    d[98] = l->duration_days & 0xFF; d[99] = l->duration_days >> 8; d[100] = l->duration_hours;
    d[101] = l->interval / 3600; d[102] = l->interval / 60 % 60; d[103] = l->interval % 60;
}

/* The 166 bytes that the PEXO-48 sends with D0 (0..59), D1 (60..118) and D2 (119..165). */
static void pexo48_info(const logger *l, unsigned char *d)
{
    long total, below, probe_total, probe_below;
    memset(d, 0, 166);
    d[1] = l->multiple_use ? 0xee : 0;
    d[2] = l->fahrenheit ? 0xaf : 0xac;
    d[3] = l->run_mode;
    put16(d + 4, l->has_alarm[0] ? word15(l->high[0], 10) : 2000);
    put16(d + 6, l->has_alarm[0] ? word15(l->low[0], 10) : 2000);
    d[8] = l->delay;
    d[9] = l->quarantine;
    d[10] = l->duration_days % 100; d[11] = l->duration_days / 100; d[12] = l->duration_hours;
    d[13] = l->interval / 3600; d[14] = l->interval / 60 % 60; d[15] = l->interval % 60;
    put_time(d + 16, &l->setting);
    memcpy(d + 40, l->description, strlen(l->description));
    put_time(d + 60, &l->start);
    put_time(d + 66, &l->stop);
    alarm_time(l, 0, &total, &below);
    put_span(d + 72, total);
    if (l->start.tm_year)
        put_span(d + 77, (long)(seconds_of(&l->stop) - seconds_of(&l->start)) - l->delay * 60L);
    put_span(d + 82, below);
    put_serial(d + 94, d + 90, d + 89, d + 91, l->serial);
    d[99] = l->fw_major; d[100] = l->fw_minor;
    alarm_time(l, 1, &probe_total, &probe_below);
    put_span(d + 105, probe_total);
    put_span(d + 110, probe_below);
    put16(d + 115, l->has_alarm[1] ? word15(l->high[1], 10) : 2000);
    put16(d + 117, l->has_alarm[1] ? word15(l->low[1], 10) : 2000);
    memcpy(d + 119, l->timezone, strlen(l->timezone));
}

/* Fifteen readings of both channels, four bytes each, from reading first; past the end 0xFF. */
static void put_readings(logger *l, unsigned char *p, int first, int scale0, int scale1)
{
    memset(p, 0xFF, 60);
    for (int i = 0; i < 15 && first + i < l->count; i++) {
        put16(p + 4 * i, word15(l->readings[0][first + i], scale0));
        if (l->readings[1])
            put16(p + 4 * i + 2, word15(l->readings[1][first + i], scale1));
    }
}

static void pexo20_command(logger *l, const unsigned char *c)
{
    unsigned char info[110];
    switch (c[1]) {
    case 0xD8: put_text(l, l->status); break;
    case 0x44: put_text(l, ""); l->reply[1] = l->fw_major; l->reply[2] = l->fw_minor; break;
    case 0xD5: case 0xD4:
        pexo20_info(l, info);
        put_text(l, "");
        memcpy(l->reply + 1, c[1] == 0xD5 ? info : info + 60, c[1] == 0xD5 ? 60 : 50);
        break;
    case 0xD6: put_text(l, l->timezone); break;
    case 0xD2:
        if (c[2] == 0x0B) { l->cursor = 0; put_text(l, "RdStart"); }
        else if (c[2] == 0x0C) { put_text(l, ""); put_readings(l, l->reply + 1, l->cursor, 100, 10); l->cursor += 15; }
        else put_text(l, "RdEnd");
        break;
    case 0xD3:
        put_text(l, "");
        if (c[2] == 0x0B) { l->reply[1] = l->offset[0]; l->reply[2] = l->offset[1]; }
        else if (c[2] == 0x92) { put16(l->reply + 1, l->rh_a); put16(l->reply + 3, l->rh_b); }
        break;
    case 0xE3:
        if (c[2] == 0x0B) { l->offset[0] = c[3]; l->offset[1] = c[4]; put_text(l, "WriteOk"); }
        else if (c[2] == 0x03) { l->rh_a = 1000; l->rh_b = 0; put_text(l, "WriteOk"); }
        else if (c[2] == 0x92) { l->rh_a = c[3] + c[4] * 256; l->rh_b = c[5] + c[6] * 256; put_text(l, "wrok"); }
        else put_text(l, "WriteOk");
        break;
    case 0xED: l->memory[c[3]] = c[5]; l->memory[(c[3] + 1) & 0xFF] = c[6]; put_text(l, "WrEOk"); break;
    default: l->reply_len = 0;
    }
}

static void pexo48_command(logger *l, const unsigned char *c)
{
    unsigned char info[166];
    switch (c[1]) {
    case 0xA7: put_text(l, l->status); break;
    case 0x44: put_text(l, ""); l->reply[1] = l->fw_major; l->reply[2] = l->fw_minor; break;
    case 0xD0: case 0xD1: case 0xD2:
        pexo48_info(l, info);
        put_text(l, "");
        memcpy(l->reply + 1, info + (c[1] == 0xD0 ? 0 : c[1] == 0xD1 ? 60 : 119), c[1] == 0xD0 ? 60 : c[1] == 0xD1 ? 59 : 47);
        break;
    case 0xC0: put_text(l, "rdstart"); break;
    case 0x05: put_text(l, ""); put_readings(l, l->reply + 1, (c[2] * 256 + c[3]) * 15, 10, 10); break;
    case 0xC2: put_text(l, "rdend"); break;
    case 0xE7: put_text(l, ""); l->reply[1] = l->offset[0]; l->reply[2] = l->offset[1]; break;
    case 0xE9: put_text(l, ""); l->reply[1] = l->offset[2]; break;
    case 0xE4: case 0xE5: case 0xE8:
        l->offset[c[1] == 0xE4 ? 0 : c[1] == 0xE5 ? 1 : 2] = c[2];
        put_text(l, "write_ok");
        break;
    case 0xA0:
        /* Master reset: the recording is erased and the logger waits for a new setting. */
        l->count = 0;
        memset(&l->start, 0, sizeof l->start);
        memset(&l->stop, 0, sizeof l->stop);
        snprintf(l->status, sizeof l->status, "idle");
        put_text(l, "mresetok");
        break;
    default: l->reply_len = 0;
    }
}

int hid_write(void *dev, const unsigned char *data, int length)
{
    logger *l = dev;
    if (!l || length < 2)
        return -1;
    if (is_pexo20(l))
        pexo20_command(l, data);
    else
        pexo48_command(l, data);
    return length;
}

int hid_read_timeout(void *dev, unsigned char *data, int length, int milliseconds)
{
    logger *l = dev;
    int n;
    if (!l || !l->reply_len)
        return 0;
    n = length < l->reply_len ? length : l->reply_len;
    memcpy(data, l->reply, n);
    l->reply_len = 0;
    return n;
}
