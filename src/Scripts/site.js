// Page helpers that the server output of PMIS calls.

// Shows or hides a panel and turns its chevron icon.
function TToggle(iconId, panelId) {
    var panel = document.getElementById(panelId), icon = document.getElementById(iconId);
    if (!panel) return;
    var hidden = panel.style.display === 'none';
    panel.style.display = hidden ? '' : 'none';
    if (icon) icon.className = icon.className.replace(hidden ? 'chevron-down' : 'chevron-up', hidden ? 'chevron-up' : 'chevron-down');
}

// Trial balances

// Human resources

// Shows the report with this code.
function RP_Det(code) {
    $('[id$=dpRPList1]').val(code);
    $('[id$=btnMakeReport]').click();
}

// Statements: the "Overlay" chart type of Chart.js 1

// WBS

// Equipment

// Project progress

// Virtual tours
