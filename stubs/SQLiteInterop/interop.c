/* Stand-in for SQLite.Interop.dll, the native half of the System.Data.SQLite.Core package, on
 * machines for which the package ships none (it has a Linux build for x86-64 only). The package's
 * managed System.Data.SQLite.dll imports from it the plain sqlite3_* API plus a few *_interop
 * wrappers; this library gives those wrappers over Debian's libsqlite3, and its link to libsqlite3
 * supplies the plain functions. Only the wrappers the thumbnail cache (VReveal.Browse.ThumbDatabase)
 * reaches are here. Built by the build with the machine's gcc:
 * gcc -shared -fPIC -o SQLite.Interop.dll interop.c -lsqlite3 */
#include <sqlite3.h>
#include <string.h>

#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif

/* The managed side reads strings as a pointer plus a byte length. */
static const char *with_length(const char *s, int *plen)
{
    *plen = s ? (int)strlen(s) : 0;
    return s;
}

/* extFuncs asks for the package's own extension functions, which the thumbnail cache does not use. */
int WINAPI sqlite3_open_interop(const char *filename, const char *vfsName, int flags, int extFuncs, sqlite3 **ppdb)
{
    (void)extFuncs;
    return sqlite3_open_v2(filename, ppdb, flags, vfsName);
}

int WINAPI sqlite3_close_interop(sqlite3 *db)
{
    return sqlite3_close_v2(db);
}

const char *WINAPI sqlite3_errmsg_interop(sqlite3 *db, int *plen)
{
    return with_length(sqlite3_errmsg(db), plen);
}

int WINAPI sqlite3_changes_interop(sqlite3 *db)
{
    return sqlite3_changes(db);
}

/* Prepares the first statement of sql; *pztail and *plen give the rest of the text. */
int WINAPI sqlite3_prepare_interop(sqlite3 *db, const char *sql, int nbytes, sqlite3_stmt **ppstmt, const char **pztail, int *plen)
{
    int rc = sqlite3_prepare_v2(db, sql, nbytes, ppstmt, pztail);
    with_length(*pztail, plen);
    return rc;
}

int WINAPI sqlite3_finalize_interop(sqlite3_stmt *stmt)
{
    return sqlite3_finalize(stmt);
}

int WINAPI sqlite3_reset_interop(sqlite3_stmt *stmt)
{
    return sqlite3_reset(stmt);
}

const char *WINAPI sqlite3_bind_parameter_name_interop(sqlite3_stmt *stmt, int iCol, int *plen)
{
    return with_length(sqlite3_bind_parameter_name(stmt, iCol), plen);
}

const char *WINAPI sqlite3_column_decltype_interop(sqlite3_stmt *stmt, int iCol, int *plen)
{
    return with_length(sqlite3_column_decltype(stmt, iCol), plen);
}
