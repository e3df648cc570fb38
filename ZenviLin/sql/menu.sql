-- Menus of the main window (ZenviLin.MenuAndRight): MenuMaster rows, and UserRights for users other than ADMIN.
-- MENUNAME is the menu text as shown, '&' included.

-- Top-level menus (MainMenuId 0), LogOut last.
CREATE OR REPLACE FUNCTION MENU_POPULATE_MAINMENU_ADMIN() RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT MenuText, MenuId FROM MenuMaster WHERE MainMenuId = 0 AND IsActive = '1' ORDER BY MenuId;
    RETURN NEXT c;
END $$;

-- Every active child of a top-level menu.
CREATE OR REPLACE FUNCTION MENU_POPULATE_SUBMENU_ADMIN(p_menuname citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT s.MenuText, s.MenuId, s.FormName FROM MenuMaster s JOIN MenuMaster m ON s.MainMenuId = m.MenuId
               WHERE m.MenuText = p_menuname AND m.MainMenuId = 0 AND s.IsActive = '1' ORDER BY s.MenuOrder;
    RETURN NEXT c;
END $$;

-- The active children of a top-level menu that the user may view.
CREATE OR REPLACE FUNCTION GetSubMenu(p_menuname citext, p_userid citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT s.MenuText, s.MenuId, s.FormName FROM MenuMaster s JOIN MenuMaster m ON s.MainMenuId = m.MenuId
               JOIN UserRights r ON r.MenuId = s.MenuId AND r.UserId = p_userid AND r.VVIEW = 'Y'
               WHERE m.MenuText = p_menuname AND m.MainMenuId = 0 AND s.IsActive = '1' ORDER BY s.MenuOrder;
    RETURN NEXT c;
END $$;

-- The form a menu item opens.
CREATE OR REPLACE FUNCTION OpenForm(p_menuname citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT FormName FROM MenuMaster WHERE MenuText = p_menuname AND MainMenuId <> 0;
    RETURN NEXT c;
END $$;
