/* penfepstub.c: plain stand-in for the PenFEPPro pen/keypad/calculator/keyboard device software
 * (WPenL32, WtenL32, WCalcL32, WFKeyL32). Init* return 0; every other call does nothing.
 * StdCall is meaningless on Linux x86_64/aarch64 and is ignored by Mono.
 * Build: gcc -shared -fPIC -O2 -o libpenfepstub.so penfepstub.c */
#include <stdio.h>
#include <stdlib.h>
#define NOOP(name) void name(void) { if (getenv("PENFEP_TRACE")) fprintf(stderr, "penfep: %s\n", #name); }
int InitWPen(void) { return 0; }
int InitWTen(void) { return 0; }
int InitWCalc(void) { return 0; }
int InitWFKey(void) { return 0; }
NOOP(ShowWPen) NOOP(OpenWPen) NOOP(HideWPen) NOOP(TermWPen) NOOP(CloseOkBtn) NOOP(SetCharKind) NOOP(SetInsert)
NOOP(ShowWTen) NOOP(OpenWTen) NOOP(HideWTen) NOOP(TermWTen)
NOOP(ShowWCalc) NOOP(OpenWCalc) NOOP(HideWCalc) NOOP(TermWCalc)
NOOP(ShowWFKey) NOOP(OpenWFKey) NOOP(HideWFKey) NOOP(TermWFKey)
