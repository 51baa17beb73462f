<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="/stars">
		<IGTree><Nodes><xsl:for-each select="star"><Node><Text><xsl:value-of select="@name"/></Text></Node></xsl:for-each></Nodes></IGTree>
	</xsl:template>
</xsl:stylesheet>
