/* Stand-in for the Honeycomb ad SDK core (hc_sdk_core): not the ad network. It writes what it is
   sent to honeycomb.log in the working directory, and serves the banners in ADS_DIR (ads/). */
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

typedef struct {
    char *bannerUrl;
    char *promotedUrl;
} HCAdPlain;

void honeycomb_init(const char *app_id, const char *company_id, const char *campaign_id,
                    const char *google_adid, const char *ios_adid, int screen_width, int screen_height,
                    const char *device_model, const char *language, const char *carrier,
                    const char *carrier_code, int demo_gender, int demo_age) {
    FILE *log = fopen("honeycomb.log", "a");
    if (log) {
        fprintf(log, "init app=%s company=%s screen=%dx%d language=%s gender=%d age=%d\n",
                app_id, company_id, screen_width, screen_height, language, demo_gender, demo_age);
        fclose(log);
    }
}

/* The banner of the size asked for, as a file:// URL; no banner of that size is no fill. */
HCAdPlain honeycomb_requestAd(int ad_width, int ad_height, int type, const char **keywords, int keywords_size) {
    HCAdPlain ad = { NULL, NULL };
    char path[4096];
    snprintf(path, sizeof path, "%s/%dx%d.png", ADS_DIR, ad_width, ad_height);
    if (access(path, R_OK) == 0) {
        ad.bannerUrl = malloc(sizeof path + 8);
        sprintf(ad.bannerUrl, "file://%s", path);
    }
    return ad;
}

void honeycomb_submitViewReport(const char *ad_url, int view_time, int view_effectiveness) {
    FILE *log = fopen("honeycomb.log", "a");
    if (log) {
        fprintf(log, "report %s %d %d\n", ad_url, view_time, view_effectiveness);
        fclose(log);
    }
}
