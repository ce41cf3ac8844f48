/*
 * Stands in for the native licence client CLO4.dll, which CLI (001 Licensing.LicenseClient)
 * calls for CFG licences (Product.CFG / Build.CFG) and which cannot be had. This stand-in always
 * refuses: it creates no licence object, reads and loads no licence (returns false), and every
 * query answers with error 1018 (the value LicenseClient's callers treat as a failed validation)
 * and writes nothing. Built as libCLO4.so, the name Mono probes for DllImport("CLO4.dll").
 */
#include <stddef.h>

#define CLO4_REFUSED 1018

typedef int BOOL;

void *CreateLicenseObject(const char *config) { (void)config; return NULL; }
void DestroyLicenseObject(void *handle) { (void)handle; }

BOOL ReadLicense(void *h, const char *serial, const char *product, const char *optional, const char *extra)
{ (void)h; (void)serial; (void)product; (void)optional; (void)extra; return 0; }

BOOL LoadLicense(void *h, const char *serial, const unsigned char *product, int productLength,
                 const unsigned char *optional, int optionalLength, const unsigned char *extra, int extraLength)
{ (void)h; (void)serial; (void)product; (void)productLength; (void)optional; (void)optionalLength; (void)extra; (void)extraLength; return 0; }

/* text queries: (handle, buffer, size) */
#define TEXT_QUERY(name) int name(void *h, char *buffer, int size) { (void)h; (void)buffer; (void)size; return CLO4_REFUSED; }
TEXT_QUERY(GetProductName)
TEXT_QUERY(GetMarket)
TEXT_QUERY(GetBundle)
TEXT_QUERY(GetLicenseTimeout)
TEXT_QUERY(GetPreSaleCustomerMessageStatus)
TEXT_QUERY(GetCustomer)
TEXT_QUERY(GetFTADate)
TEXT_QUERY(GetPlatform)
TEXT_QUERY(GetBundleRelease)
TEXT_QUERY(GetBundleVersion)
TEXT_QUERY(GetMinimumMediaSize)
TEXT_QUERY(GetLanguage)
TEXT_QUERY(GetBundleSaleDate)
TEXT_QUERY(GetBundleUpgradeFromVersion)
TEXT_QUERY(GetSalesStatus)

/* flag queries: (handle, flag) */
#define FLAG_QUERY(name) int name(void *h, BOOL *flag) { (void)h; (void)flag; return CLO4_REFUSED; }
FLAG_QUERY(GetEuroStatus)
FLAG_QUERY(GetDemoStatus)
FLAG_QUERY(GetLoanerStatus)
FLAG_QUERY(GetLicenseRenewalMode)
FLAG_QUERY(IsCurrentBundleFree)
FLAG_QUERY(GetDisplayNotPaidInFullMessageStatus)
FLAG_QUERY(GetDisplaySubsExpiredMessageStatus)

int GetVCSDevMode(void *h, int *mode, char *buffer, int size) { (void)h; (void)mode; (void)buffer; (void)size; return CLO4_REFUSED; }
int GetM1DevMode(void *h, BOOL *on, char *buffer, int size) { (void)h; (void)on; (void)buffer; (void)size; return CLO4_REFUSED; }
int GetLaptopDevMode(void *h, BOOL *on, char *buffer, int size) { (void)h; (void)on; (void)buffer; (void)size; return CLO4_REFUSED; }
int GetOptionStatus(void *h, const char *option, BOOL *on) { (void)h; (void)option; (void)on; return CLO4_REFUSED; }

BOOL IsProductSupported(const char *product, const char *config) { (void)product; (void)config; return 0; }
int GetSupportedProducts(const char *config, char *buffer, int size) { (void)config; (void)buffer; (void)size; return CLO4_REFUSED; }
int GetOptionsList(const char *product, const char *config, char *buffer, int size) { (void)product; (void)config; (void)buffer; (void)size; return CLO4_REFUSED; }
int GetSaveLicenseFileSize(void *h, const char *product, const char *build, BOOL flag) { (void)h; (void)product; (void)build; (void)flag; return 0; }
