/*
 * Stand-in for Aatrix's registration library (Registration.dll), which registers a company with
 * Aatrix's licence service. That service is not here, so this stand-in always refuses: it starts,
 * finds nothing registered, gives no code, EIN, category, date or state, and turns every
 * registration down with a reason. No argument, setting, date or file makes it accept anything.
 * Each export has the signature that its delegate in Registration.cs declares.
 */
#include <stdio.h>
#include <stddef.h>

#define REFUSED_REG_CODE   -1
#define REFUSED_USER       -2
#define REFUSED_MASTER_EIN -3

/* UserInfo as Registration.cs passes it by value: eleven strings. */
struct UserInfo
{
    const char *ein, *companyName, *companyAddress, *companyCity, *companyState, *companyZip,
               *companyPhone, *contactFirstName, *contactLastName, *contactEmail, *customerIdentifier;
};

int Initialize(const char *appPath, const char *vendorCode) { return 1; }

int HasUserRegistered(void) { return 0; }
int HasValidRegCode(const char *ein) { return 0; }
int IsCategoryRegistered(const char *ein, const char *vendorCode, int category, const char *state, int year, int month) { return 0; }
int IsPrintFilingOption(const char *ein, const char *vendorCode, int year, int month) { return 0; }
int IsEfileFilingOption(const char *ein, const char *vendorCode, int year, int month) { return 0; }

int GetRegCodeInfo(const char *regCode, const char *ein, const char *vendorCode, void *userRegCode) { return 0; }
int GetFirstRegCode(char **regCode) { *regCode = NULL; return 0; }
int GetNextRegCode(char **regCode) { *regCode = NULL; return 0; }
int GetMasterEin(char **ein) { *ein = NULL; return 0; }
int GetCategoryName(int category, char **categoryName) { *categoryName = NULL; return 0; }
int GetVirtualDate(int *year, int *month) { return 0; }
int GetRegCatStates(const char *ein, const char *vendorCode, char **states, int size) { *states = NULL; return 0; }
char *ConvertRegCode(const char *oldKey, const char *ein, const char *vendorCode) { return NULL; }

int AddRegCode(const char *regCode) { return REFUSED_REG_CODE; }
int RegisterUser(struct UserInfo userInfo) { return REFUSED_USER; }
int RegisterUserEx(struct UserInfo *userInfo, void *userRegCode) { return REFUSED_USER; }
int SetMasterEin(const char *ein) { return REFUSED_MASTER_EIN; }
int RemoveRegCode(const char *regCode) { return 0; }
int RemoveAllRegistrationCodes(void) { return 0; }
int SetVirtualDate(int year, int month) { return 0; }

int GetErrorMessage(int errorCode, char *message)
{
    const char *reason;

    switch (errorCode)
    {
    case REFUSED_REG_CODE:
        reason = "Registration codes cannot be added: the Aatrix registration service is not available.";
        break;
    case REFUSED_USER:
        reason = "The company cannot be registered: the Aatrix registration service is not available.";
        break;
    case REFUSED_MASTER_EIN:
        reason = "The master EIN cannot be set: the Aatrix registration service is not available.";
        break;
    default:
        snprintf(message, 1000, "Unknown registration error %d.", errorCode);
        return 1;
    }
    snprintf(message, 1000, "%s", reason);
    return 1;
}
