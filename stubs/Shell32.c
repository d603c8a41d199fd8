/*
 * Windows シェル (Shell32.dll) のスタンドイン。Mono 用に libShell32.so にビルドする。
 * SHGetKnownFolderPath は FOLDERID_Downloads にだけ答え、$HOME/Downloads (無ければ作る) を
 * malloc した UTF-16 文字列で返す。ほかのフォルダ ID はエラー。
 */
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define E_INVALIDARG ((int32_t)0x80070057)
#define E_FAIL ((int32_t)0x80004005)

static const uint8_t FOLDERID_Downloads[16] = {   /* {374DE290-123F-4565-9164-39C4925E467B} */
    0x90, 0xE2, 0x4D, 0x37, 0x3F, 0x12, 0x65, 0x45, 0x91, 0x64, 0x39, 0xC4, 0x92, 0x5E, 0x46, 0x7B
};

int32_t SHGetKnownFolderPath(const uint8_t *refid, uint32_t flags, void *token, uint16_t **path)
{
    const char *home = getenv("HOME");
    char dir[4096];
    *path = NULL;
    if (memcmp(refid, FOLDERID_Downloads, sizeof FOLDERID_Downloads) != 0)
        return E_INVALIDARG;
    if (home == NULL || snprintf(dir, sizeof dir, "%s/Downloads", home) >= (int)sizeof dir)
        return E_FAIL;
    mkdir(dir, 0777);

    size_t inLeft = strlen(dir), outLeft = inLeft * sizeof(uint16_t), n;
    char *in = dir;
    *path = calloc(inLeft + 1, sizeof(uint16_t));   /* UTF-8 の 1 バイトは UTF-16 の 2 バイト以下 */
    char *out = (char *)*path;
    iconv_t cd = iconv_open("UTF-16LE", "UTF-8");
    n = iconv(cd, &in, &inLeft, &out, &outLeft);
    iconv_close(cd);
    if (n == (size_t)-1) {
        free(*path);
        *path = NULL;
        return E_FAIL;
    }
    return 0;
}
