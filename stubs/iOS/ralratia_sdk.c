// Stand-in for the publisher's iOS SDK (the native side of RalratiaBinding's [DllImport("__Internal")] calls),
// built as lib__Internal.so beside the Player's assemblies, where .NET looks for the library "__Internal".
// Each call is printed on standard output as "[iOS SDK] NAME ARGS"; banners are kept by id; there is no store,
// so a purchase request is never paid.
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_BANNERS 16

static struct
{
	char id[32];
	int loaded;
} banners[MAX_BANNERS];
static int bannerCount;

static void record(const char *format, ...)
{
	va_list args;
	va_start(args, format);
	printf("[iOS SDK] ");
	vprintf(format, args);
	printf("\n");
	fflush(stdout);
	va_end(args);
}

static int findBanner(const char *id)
{
	for (int i = 0; i < bannerCount; ++i)
	{
		if (strcmp(banners[i].id, id) == 0)
			return i;
	}
	return -1;
}

int _sendProfileData(int hosttype)
{
	record("sendProfileData %d", hosttype);
	return 0;
}

// no install campaign to report: an empty answer (malloc'd, the caller's marshaller frees it)
char *_sendCPIConnect(void)
{
	record("sendCPIConnect");
	return strdup("");
}

void _openReview(void)
{
	record("openReview");
}

void _createNewsBanner(void)
{
	record("createNewsBanner");
}

void _addBannerAddressID(const char *addressId, int newstype, int direction)
{
	record("addBannerAddressID %s %d %d", addressId, newstype, direction);
	if (findBanner(addressId) < 0 && bannerCount < MAX_BANNERS && strlen(addressId) < sizeof(banners[0].id))
	{
		strcpy(banners[bannerCount].id, addressId);
		banners[bannerCount].loaded = 0;
		++bannerCount;
	}
}

void _initBannerConnet(void)
{
	record("initBannerConnet");
}

void _loadBannerID(const char *id)
{
	int i = findBanner(id);
	record("loadBannerID %s%s", id, i < 0 ? " (not added)" : "");
	if (i >= 0)
		banners[i].loaded = 1;
}

void _showBannerID(const char *id)
{
	int i = findBanner(id);
	record("showBannerID %s%s", id, i < 0 || !banners[i].loaded ? " (not loaded)" : "");
}

int _existBannerID(const char *id)
{
	int i = findBanner(id);
	return i >= 0 && banners[i].loaded;
}

void _initPurchases(void)
{
	record("initPurchases");
}

void _addPurchasesItem(int itemSeq, const char *itemID)
{
	record("addPurchasesItem %d %s", itemSeq, itemID);
}

void _requestProductData(int iItem)
{
	record("requestProductData %d: not paid (no store)", iItem);
}

void _showLive(int bShow)
{
	record("showLive %d", bShow);
}

void _requestLogin(void)
{
	record("requestLogin");
}

void _exitGame(void)
{
	record("exitGame");
}

void _dbt_show(void)
{
	record("dbt_show");
}

void _dbt_hide(void)
{
	record("dbt_hide");
}
