/* Stand-in for the real background program, which cannot be had here: it only stays running until it is killed. */
#include <unistd.h>

int main(void)
{
    for (;;)
    {
        pause();
    }
}
