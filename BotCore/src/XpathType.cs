/*
 * Lists the ways an Xpath's Value can be interpreted, numbered zero to eight.
 */
using System;
using System.Collections.Generic;

namespace BotCore
{
    public enum XpathType
    {
        XPath = 0,
        Group = 1,
        XPathList = 2,
        Special = 3,
        XpathExists = 4,
        XpathNotExists = 5,
        JS = 6,
        XPathHtml = 7,
        Store=8,
    }
}
