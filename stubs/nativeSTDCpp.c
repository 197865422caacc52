/* Stand-in for the Visual C++ runtime start-up, mainCRTStartup, that PatCfgr's managed start-up
   (Module1.managedMain) calls before any form; the C runtime is Linux's own here, so it only
   succeeds. */
int mainCRTStartup(void)
{
	return 0;
}
