-- Users, configuration variables and shops.

-- The schema's config table is DrarobexConfig; the given SQL also names it asplconfig.
CREATE OR REPLACE VIEW asplconfig AS SELECT cfgvarname, cfgvarvalue FROM DrarobexConfig;

CREATE OR REPLACE FUNCTION Common_UserDetails(p_userid citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT * FROM UserMaster WHERE UserId = p_userid;
    RETURN NEXT c;
END $$;

CREATE OR REPLACE FUNCTION DrarobexConfig_Details() RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT cfgvarname, cfgvarvalue FROM DrarobexConfig ORDER BY cfgvarname;
    RETURN NEXT c;
END $$;

CREATE OR REPLACE FUNCTION DrarobexConfig_VariableDetails(p_cfgvarname citext) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT cfgvarname, cfgvarvalue FROM DrarobexConfig WHERE cfgvarname = p_cfgvarname;
    RETURN NEXT c;
END $$;

-- Sets a config variable, adding it when it is new.
CREATE OR REPLACE PROCEDURE DrarobexConfig_VairableUpdate(p_cfgvarname citext, p_cfgvarvalue citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE DrarobexConfig SET cfgvarvalue = p_cfgvarvalue WHERE cfgvarname = p_cfgvarname;
    GET DIAGNOSTICS rowcount = ROW_COUNT;
    IF rowcount = 0 THEN
        INSERT INTO DrarobexConfig(cfgvarname, cfgvarvalue) VALUES (p_cfgvarname, p_cfgvarvalue);
        GET DIAGNOSTICS rowcount = ROW_COUNT;
    END IF;
END $$;

-- The same under the config table's other name.
CREATE OR REPLACE PROCEDURE AsplConfig_VairableUpdate(p_cfgvarname citext, p_cfgvarvalue citext, INOUT rowcount int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    CALL DrarobexConfig_VairableUpdate(p_cfgvarname, p_cfgvarvalue, rowcount);
END $$;

-- Shops by number; with p_selectallyn 'Y' an "All" row with a blank shopno comes first.
CREATE OR REPLACE FUNCTION Lov_Shops(p_skey citext DEFAULT NULL, p_selectallyn citext DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    OPEN c FOR SELECT shopno, shopname FROM (
                   SELECT 0 AS ord, ''::citext AS shopno, 'All'::citext AS shopname WHERE p_selectallyn = 'Y'
                   UNION ALL
                   SELECT 1, s.shopno::text::citext, s.shopname FROM ShopMaster s
                   WHERE p_skey IS NULL OR s.shopname LIKE p_skey || '%') x
               ORDER BY ord, shopno;
    RETURN NEXT c;
END $$;
