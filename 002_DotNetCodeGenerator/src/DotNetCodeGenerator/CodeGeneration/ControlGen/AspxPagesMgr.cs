/*
 * Keeps generated pages in a table keyed by page name and routes user controls and markup requests
 * to them. SetUserControl files each control under its PageName and creates an AspxPage the first
 * time that name is seen. On a miss, most lookups return fresh default objects instead of null.
 */
using System;
using System.Collections;
using System.Xml.Serialization;


namespace DotNetCodeGenerator.CodeGeneration.ControlGen
{
    [Serializable]
    internal class AspxPagesMgr
    {
        Hashtable _aspxPages;

        public AspxPagesMgr() 
        {
            _aspxPages = new Hashtable();
        }

        //-------------------------
        public void SetUserControl(ExUserControl control)
        {
            if (control.PageName == null) return;

            // The first control for a page name creates the page, and that page's own PageName is
            // left empty.
            if (_aspxPages[control.PageName] == null)
                _aspxPages[control.PageName] = new AspxPage();

            ((AspxPage)_aspxPages[control.PageName]).AddUserControl(control);
        }

        public ExUserControl GetExUserControl(string PageName, string ControlName)
        {
            // A missing page and a missing control both return a new ExUserControl, so
            // GetUserControlMarkup always has an object to render.
            if (_aspxPages[PageName] == null) return new ExUserControl();

            ExUserControl control = ((AspxPage)_aspxPages[PageName]).GetExControl(ControlName);
            if (control != null) return control;
            return new ExUserControl();
        }

        public string GetUserControlMarkup(string PageName, string ControlName)
        {
            return new ASPNETMarkupGen(GetExUserControl(PageName, ControlName)).GetUserControlMarkup();
        }
        //-------------------------

        public void SetPage(AspxPage AspxPage)
        {
            // Replaces any stored page of that name as a whole, so controls added earlier through
            // SetUserControl are lost unless the new object holds them.
            if (AspxPage.PageName != null)
                _aspxPages[AspxPage.PageName] = AspxPage;
        }

        public void RemovePage(string AspxPageName)
        {
            if (_aspxPages.Contains(AspxPageName))
                _aspxPages.Remove(AspxPageName);
        }

        public AspxPage GetPage(string PageName)
        { 
            // The blank page returned here is not stored, so edits to it reach the manager only
            // through SetPage.
            if (_aspxPages[PageName] == null)
                return new AspxPage();

            return (AspxPage) _aspxPages[PageName];
        }
        
        public string GetAspxPageMarkup(string PageName)
        { 
            // There is no miss check, so the page name must already be registered.
            return ((AspxPage)_aspxPages[PageName]).GetPageMarkup();
        }

        public AspxPage[] GetAllPages()
        {
            ArrayList aspxList = new ArrayList();

            // The order follows Hashtable enumeration and is unspecified.
            foreach (Object obj in _aspxPages.Values)
                aspxList.Add(obj);

            return  (AspxPage[])aspxList.ToArray(typeof(AspxPage));
        }

        
    }
}
