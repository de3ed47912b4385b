/* Stands in for Windows' shell32.dll drag-and-drop calls (DragAcceptFiles, DragQueryFile,
 * DragFinish), which the program calls through DllImport; Mono maps "shell32.dll" to this
 * library (RalroNo.Apps.exe.config). A drop handle is laid out as Windows' DROPFILES: a header
 * whose first field is the offset of a list of NUL-terminated file names ending with an empty
 * name. Files dropped from the desktop reach a window through the host's shell, which is not
 * here, so no such handle arrives on this machine. */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

void DragAcceptFiles(void *hwnd, int accept)
{
}

/* Gives the number of files for index -1 (0xFFFFFFFF); otherwise copies the name at index into
 * buf (cut to size - 1 characters) and gives the characters copied, or the name's length when buf
 * is NULL. */
int DragQueryFile(void *hdrop, int index, char *buf, int size)
{
	const char *name = (const char *)hdrop + *(uint32_t *)hdrop;
	int i = 0, len;
	while (*name && (index < 0 || i < index)) {
		name += strlen(name) + 1;
		i++;
	}
	if (index < 0)
		return i;
	if (!*name)
		return 0;
	len = (int)strlen(name);
	if (buf == NULL)
		return len;
	if (len > size - 1)
		len = size - 1;
	memcpy(buf, name, len);
	buf[len] = 0;
	return len;
}

void DragFinish(void *hdrop)
{
	free(hdrop);
}
